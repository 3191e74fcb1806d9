/*
 * Keeps the active buffs of one monster and turns them into flags, cached buff references, stat
 * multipliers and visual effects that other code reads. addBuff filters incoming buffs, resolves
 * conflicts, then starts and stores them. update ticks each buff, drops finished ones, then
 * applies per-frame knock-back, pull and flying-height motion. Whenever the list changes through
 * addBuff, removeBuff, update or disableAllBuff, updateEffect rebuilds every flag from scratch and
 * compares it with its previous value, so effect objects and material overlays change only on
 * transitions. While disabled, adding, removing and ticking are ignored until enable is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance is created per monster and bound to it for life. Every has* flag, *Buff reference
/// and *Total multiplier below is overwritten on each updateEffect rebuild, so values written from
/// outside last only until the next list change.
/// </summary>
public class BuffController
{
	/// <summary>
	/// Owner whose position, team, animator, renderer and effect spawner all buff logic acts on.
	/// </summary>
	private GameMonster _gameMonster;
	
	/// <summary>
	/// Active buffs in the order they were added. Removal loops walk it backwards so RemoveAt does
	/// not shift unvisited entries.
	/// </summary>
	private List<GameBuff> _buffList = new List<GameBuff>();
	/// <summary>
	/// A flag is true only while at least one buff of that type was in the list at the last
	/// rebuild. The scan runs from the end of the list, so a paired *Buff field ends up holding the
	/// earliest-added buff of that type. Read a reference only while its flag is set, because it is
	/// not cleared when the type disappears.
	/// </summary>
	public bool hasDot;
	public bool hasShield;
	public GameBuffShield shieldBuff;
	public bool hasShieldTimes;
	public GameBuffShieldTimes shieldTimesBuff;
	public bool hasInvincible;
	public bool hasStun;
	public GameBuff stunBuff;
	public bool hasSkill;
	public bool hasSpecial;
	public bool hasHurt;
	public bool hasSlow;
	public bool hasFast;
	public GameBuff slowBuff;
	public GameBuff fastBuff;
	public bool hasCriticalRateInc;
	public GameBuff criticalRateIncBuff;
	public bool hasCriticalRateDec;
	public GameBuff criticalRateDecBuff;
	public bool hasCriticalDmgInc;
	public GameBuff criticalDmgIncBuff;
	public bool hasCriticalDmgDec;
	public GameBuff criticalDmgDecBuff;
	public bool hasBeatBack;
	public GameBuff beatBackBuff;
	public bool hasGravity;
	public GameBuff gravityBuff;
	public bool hasFly;
	public GameBuff flyBuff;
	public bool hasDefenceInc;
	public GameBuff defenceIncBuff;
	public bool hasDodgeInc;	
	public GameBuff dodgeIncBuff;
	public bool hasDefenceDec;
	public GameBuff defenceDecBuff;
	public bool hasSuckBlood;
	public GameBuff suckBloodBuff;
	public float lastHitBackTime;
	public bool hasHitBack;
	public GameBuff hitBackBuff;
	public bool hasAttackInc;
	public GameBuff attackIncBuff;
	public bool hasAttackDec;
	public bool hasDmgBDec;
	public bool hasCantMove;
	public bool hasGBLBomb;
	public bool hasRemoveNBuff;
	public bool hasRemovePBuff;
	public bool hasTansformDmg;
	public GameBuff transformBuff;
	public bool hasImmunizeNBuff;
	public bool hasChangeNormal;
	public GameBuffChangeSkill changeSkillBuff;
	public bool hasThron;
	public GameBuff thronBuff;
	public bool hasHpIncByHit;
	public GameBuff hpIncByHitBuff;
	public bool hasPassiveOtherComble3;

	
	/// <summary>
	/// Effect instances that are created once when their flag turns on and destroyed when it turns
	/// off. A null field means the effect is not shown.
	/// </summary>
	private GameObject _GBLFx;
	private GameObject _suckBloodFX;
	public GameObject _shieldFX;
	public GameObject _shieldTimesFX;
	private GameObject _invincibleFX;
	private GameObject _defenceFX;
	private GameObject _defenceDecFx;
	private GameObject _dodgeFX;
	private GameObject _counterFX;	
	private GameObject _stunEffect;
	private GameObject _slowEffect;
	private GameObject _fastEffect;
	private GameObject _cantMoveFX;
	private GameObject _cantMoveFXSmoke;
	
	private GameObject _attackIncFx;
	private GameObject _attackDecFx;
	private GameObject _removeNBuffFx;
	private GameObject _removePBuffFx;
	private GameObject _dmgBdecFx;
	private GameObject _changeNormalFxLeft;
	private GameObject _changeNormalFxRight;
	private GameObject _thronFx;
	private GameObject _transformDmgFx;
	private GameObject _immunizeNBuffFx;

	/// <summary>
	/// Target weight for animator layer 1, which updateBuff eases toward. The value -1 means no
	/// target was ever set, so the easing is skipped. It is set to the configured height plus 0.2
	/// when flying starts and back to the configured height when it ends.
	/// </summary>
	public float targetFlyHeight = -1;

	/// <summary>
	/// Combined multipliers that start at 1 on each rebuild. Increases add each buff's excess over
	/// 1, so two 1.2 buffs give 1.4 rather than 1.44. Decreases subtract each shortfall, so buffs
	/// of 0.8 and 0.9 give 0.7.
	/// </summary>
	public float atkIncTotal = 1f;
	public float atkDecTotal = 1f;
	public float dmgBDecTotal = 1f;

	/// <summary>
	/// Set by disableAllBuff and cleared by enable. While it is set, addBuff, removeBuff and update
	/// return at once.
	/// </summary>
	private bool _disabled = false;

	public BuffController(GameMonster gameMonster){
		this._gameMonster = gameMonster;
	}
	

	/// <summary>
	/// Processes the incoming buffs in list order, then rebuilds flags and effects once after the
	/// last one. The has* flags read inside the loop come from the previous rebuild. An
	/// IMMUNIZE_N_BUFF buff in this same list therefore clears existing negative buffs but does not
	/// block negative buffs that follow it in the list.
	/// </summary>
	public void addBuff(List<GameBuff> buffList)
	{
		if(this._disabled){
			return;
		}

		for(int i=0;i<buffList.Count;i++){
			GameBuff buff = buffList[i];
			if(buff.buffType == BuffItem.BUFF_TYPE.BEAT_BACK){
				// Knock-back buffs are dropped without being started while the tutorial check for
				// step 4 fails.
				if(!GameUser.inst.modelTutorial.isStepDone(4, false)){
					continue;
				}
			}
			// Runs before the new buff is added, so for single-instance types the new buff
			// replaces the old one instead of being removed with it.
			removeConfictBuff(buff.buffType);
			// Both removals scan only buffs already stored, so the incoming buff itself is never
			// removed here.
			if(buff.buffType == BuffItem.BUFF_TYPE.REMOVE_N_BUFF || buff.buffType == BuffItem.BUFF_TYPE.IMMUNIZE_N_BUFF){
				removeNegativeBuffs();
			}else if(buff.buffType == BuffItem.BUFF_TYPE.REMOVE_P_BUFF){
				removePoistiveBuff();
			}else if(buff.buffType == BuffItem.BUFF_TYPE.STUN && !(hasImmunizeNBuff && buff.isCanRemoveNegativeBuff())){
				_gameMonster. skillList.Clear();
			}
			// A negative buff is discarded under immunity before start runs, so it has no effect
			// at all.
			if(hasImmunizeNBuff && buff.isCanRemoveNegativeBuff()){
				continue;
			}
			// start is given the owner before the buff is stored, so later update calls tick a
			// buff that has already started.
			buff.start(_gameMonster);
			_buffList.Add(buff);
		}
		//开启时统一加载一次特效
		updateEffect();
	}
	/// <summary>
	/// Drops every stored buff that reports itself as removable negative. It does not refresh
	/// flags; addBuff's closing rebuild does that.
	/// </summary>
	public void removeNegativeBuffs(){
		for(int i=_buffList.Count-1;i>=0;i--){
			if(_buffList[i].isCanRemoveNegativeBuff()){
				_buffList.RemoveAt(i);
			}
		}
	}
	/// <summary>
	/// Positive counterpart of removeNegativeBuffs, with the same backward scan and no flag
	/// refresh.
	/// </summary>
	public void removePoistiveBuff(){
		for(int i=_buffList.Count-1;i>=0;i--){
			if(_buffList[i].isCanRemovePoistiveBuff()){
				_buffList.RemoveAt(i);
			}
		}		
	}
	/**
	 * 删除相互冲突的buff
	 */
	public void removeConfictBuff(BuffItem.BUFF_TYPE buffType){
		// The types listed here keep only one instance: an older buff of the same type is removed
		// before the new one is added. Every other type stacks; two ATTACK_INC buffs both stay and
		// both count toward atkIncTotal.
		switch(buffType){

		case BuffItem.BUFF_TYPE.DEFENCE:
		case BuffItem.BUFF_TYPE.SHIELD:
		case BuffItem.BUFF_TYPE.DODGE_INC:

		case BuffItem.BUFF_TYPE.DEFENCE_DEC:
		case BuffItem.BUFF_TYPE.PASSIVE_O_COMBLE3:
		case BuffItem.BUFF_TYPE.THRON:
		case BuffItem.BUFF_TYPE.FLY:
		case BuffItem.BUFF_TYPE.GRAVITY:
			//统一只加载一次
			removeBuffByType(buffType);
			break;
		}
	}
	/// <summary>
	/// Removes every stored buff of the given type, not just the first.
	/// </summary>
	public void removeBuffByType(BuffItem.BUFF_TYPE buffType){
		for(int i = _buffList.Count-1; i>=0; i--){
			if(_buffList[i].buffType == buffType){
				_buffList.RemoveAt(i);
			}
		}
	}
	/// <summary>
	/// Removes the first entry that IndexOf matches. An argument that is not in the list leaves the
	/// list unchanged, but effects are still rebuilt.
	/// </summary>
	public void removeBuff(GameBuff buff)
	{
		if(this._disabled){
			return;
		}

		int idx = this._buffList.IndexOf(buff);
		if(idx >= 0){
			this._buffList.RemoveAt(idx);
		}

		updateEffect();
	}

	/// <summary>
	/// Only lifts the block; buffs cleared by disableAllBuff are not restored.
	/// </summary>
	public void enable()
	{
		this._disabled = false;
	}

	/// <summary>
	/// Sets the flag before clearing, then rebuilds with an empty list, which drops every flag and
	/// tears down the effects and overlays that were on. updateEffect does not check _disabled, so
	/// this teardown still runs. A second call returns early.
	/// </summary>
	public void disableAllBuff()
	{

		if(this._disabled){
			return;
		}
		
		this._disabled = true;
		_buffList.Clear();
		updateEffect();


	}
	
	/// <summary>
	/// Ticks each buff; buff.update returns true once the buff has finished. Effects are rebuilt
	/// only if at least one buff ended this call. updateBuff runs on every call, even when nothing
	/// changed.
	/// </summary>
	public void update()
	{
		if(this._disabled){
			return;
		}
		
		bool needUpdateEffect = false;
		for(int i=_buffList.Count-1;i>=0;i--){
			bool finished = _buffList[i].update();
			if(finished){
				_buffList.RemoveAt(i);
				needUpdateEffect = true;
			}
		}
		if(needUpdateEffect)
			updateEffect();

		updateBuff();
	}
	
	/// <summary>
	/// Seconds since the current knock-back push cycle began. It is reset when a knock-back starts
	/// and after each 0.25 s cycle.
	/// </summary>
	private float beatBackTickTime;
	private void updateBuff(){

		// Pushes the monster away from posA by (0.25 - t) * buffImpact per call, clamped at 0.
		// With impact 4 and t = 0.05 that is 0.8 units this frame, falling to 0 at t = 0.25. The
		// timer then wraps, so pushes repeat in 0.25 s cycles while the buff lasts. The step is
		// not scaled by deltaTime.
		if(hasBeatBack){
			beatBackTickTime += Time.deltaTime;
			Vector3 dir = _gameMonster.go.transform.position - this.beatBackBuff.posA;
			dir.Normalize();
			// Monsters are never pushed toward -z and players never toward +z. A direction
			// pointing the wrong way is replaced by straight forward or back.
			if(_gameMonster.team == GameMonster.TEAM.MONSTER) {
				if(dir.z<0){
					dir = Vector3.forward;
				}
			} else if(_gameMonster.team == GameMonster.TEAM.PLAYER) {
				if(dir.z>0){
					dir = Vector3.back;
				}
			}
			float val = (0.25f - beatBackTickTime)* this.beatBackBuff.buffImpact;
			val = Mathf.Max(0, val);
			Vector3 dp = val*dir;
			if(beatBackTickTime>0.25f){
				beatBackTickTime = 0f;
			}
			_gameMonster.moveMonster(dp);
			
			
		}
		if(hasGravity){
			// Pulls toward posA at 5 * buffImpact units per second and stops within 1 unit of it.
			// For example, impact 2 at 60 fps moves about 0.167 units per frame. runAwayHopeValue
			// is zeroed on every frame the pull acts.
			Vector3 dir = this.gravityBuff.posA - _gameMonster.go.transform.position;
			if(dir.magnitude>1){
				dir.Normalize();
				Vector3 dp = 5f * dir * Time.deltaTime*this.gravityBuff.buffImpact;
				_gameMonster.moveMonster(dp);
				_gameMonster.runAwayHopeValue = 0f;
			}
		}
		// When rising, the weight moves 10% of the remaining gap per call, so 0 toward 1.2 gives
		// 0.12 first. When falling, it drops 0.01 per call and is clamped so it never goes below
		// the target.
		if(targetFlyHeight !=-1){
			float lastLay = _gameMonster._animator.GetLayerWeight(1);
			if(targetFlyHeight>lastLay){
				
				float newLay = Mathf.Lerp(lastLay,targetFlyHeight,0.1f);
				_gameMonster._animator.SetLayerWeight(1,newLay);
			}else{
				float newLay = lastLay - 0.01f;
				newLay = Mathf.Max(newLay,targetFlyHeight);
				_gameMonster._animator.SetLayerWeight(1,newLay);
			}
			
		}
	}
	
	/// <summary>
	/// Snapshots the previous flags, resets every flag and multiplier, then rescans the list. Each
	/// effect is then created or destroyed on a transition. Some effects detect the transition
	/// through a null effect field, others through the snapshot, so an effect turns on only once
	/// per activation.
	/// </summary>
	private void updateEffect(){

		bool last_hasDot          = hasDot;
		bool last_hasShield          = this.hasShield;
		bool last_hasShieldTimes          = this.hasShieldTimes;

		bool last_hasInvincible      = this.hasInvincible;
		bool last_hasStun            = this.hasStun;
		bool last_hasSkill           = this.hasSkill;
		bool last_hasHurt            = this.hasHurt;
		bool last_hasSlow            = this.hasSlow;
		bool last_hasFast            = this.hasFast;
		bool last_hasBeatBack        = this.hasBeatBack;
		bool last_hasFly             = this.hasFly;
		bool last_hasDefenceInc      = this.hasDefenceInc;
		bool last_hasDefenceDec      = this.hasDefenceDec;
		bool last_hasSuckBlood       = this.hasSuckBlood;
		bool last_hasHitBack         = this.hasHitBack;
		bool last_hasAttackInc       = this.hasAttackInc;
		bool last_hasAttackDec       = this.hasAttackDec;
		bool last_hasCantMove        = this.hasCantMove;
		bool last_hasGBLBomb         = this.hasGBLBomb;
		bool last_hasRemoveNBuff     = this.hasRemoveNBuff;
		bool last_hasRemovePBuff     = this.hasRemovePBuff;
		bool last_hasChangeNormal     = this.hasChangeNormal;
		bool last_hasThron     = this.hasThron;
		bool last_hasHpIncByHit     = this.hasHpIncByHit;
		bool last_hasTranformDmg     = this.hasTansformDmg;
		bool last_hasImmunizeNBuff     = this.hasImmunizeNBuff;
		bool last_hasCriticalRateInc      = this.hasCriticalRateInc;
		bool last_hasCriticalRateDec      = this.hasCriticalRateDec;
		bool last_hasCriticalDmgInc      = this.hasCriticalDmgInc;
		bool last_hasCriticalDmgDec      = this.hasCriticalDmgDec;
		
		// Without this reset, flags of expired buffs would stay true and multipliers would
		// accumulate across rebuilds.
		atkIncTotal = 1f;
		atkDecTotal = 1f;
		dmgBDecTotal = 1f;
		hasHurt = false;
        hasDot = false;
        hasShield = false;
        hasInvincible = false;
        hasStun = false;
        hasSkill = false;
        hasSpecial = false;
        hasSlow = false;
        hasFast = false;
        hasBeatBack = false;
        hasGravity = false;
        hasFly = false;
        hasDefenceInc = false;
        hasDefenceDec = false;
        hasPassiveOtherComble3 = false;
        hasDodgeInc = false;
        hasSuckBlood = false;
        hasHitBack = false;
        hasAttackInc = false;
        hasAttackDec = false;
        hasCantMove = false;
        hasGBLBomb = false;
        hasRemoveNBuff = false;
        hasRemovePBuff = false;
        hasDmgBDec = false;
        hasChangeNormal = false;
        hasThron = false;
        hasHpIncByHit = false;
        hasShieldTimes = false;
        hasTansformDmg = false;
        hasImmunizeNBuff = false;
        
		hasCriticalRateInc = false;
		hasCriticalRateDec = false;
		hasCriticalDmgInc = false;
		hasCriticalDmgDec = false;
        
		// 统计buff类型
		for(int i=_buffList.Count-1;i>=0;i--){
			GameBuff bf = _buffList[i];
			// The checks are mutually exclusive. SP_INC and SP_KEEP_DEC match but set nothing, and
			// types not listed are ignored.
			if(bf.buffType == BuffItem.BUFF_TYPE.DOT){
				hasDot = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.SHIELD){
				hasShield = true;
				shieldBuff = bf as GameBuffShield;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.INVINCIBLE){
				hasInvincible = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.STUN){
				hasStun = true;
				stunBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.SKILL){
				hasSkill = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.SPECIAL){
				hasSpecial = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.HURT){
				hasHurt = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.SLOW){
				hasSlow = true;
				slowBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.FAST){
				hasFast = true;
				fastBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.BEAT_BACK){
				hasBeatBack = true;
				beatBackBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.GRAVITY){
				hasGravity = true;
				gravityBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.FLY){
				hasFly = true;
				flyBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.DODGE_INC){
				hasDodgeInc = true;
				dodgeIncBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.SP_INC){
			}else if(bf.buffType == BuffItem.BUFF_TYPE.SP_KEEP_DEC){
			}else if(bf.buffType == BuffItem.BUFF_TYPE.DEFENCE){
				hasDefenceInc = true;
				defenceIncBuff = bf;
			} else if(bf.buffType == BuffItem.BUFF_TYPE.DEFENCE_DEC){
				hasDefenceDec = true;
				defenceDecBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.PASSIVE_O_COMBLE3){
				hasPassiveOtherComble3 = true;
			} else if(bf.buffType == BuffItem.BUFF_TYPE.SUCK_BLOOD){
				hasSuckBlood = true;
				suckBloodBuff = bf;
			} else if(bf.buffType == BuffItem.BUFF_TYPE.HIT_BACK){
				hasHitBack = true;
				hitBackBuff = bf;	
			}else if(bf.buffType == BuffItem.BUFF_TYPE.ATTACK_INC){
				hasAttackInc = true;
				// Example: impacts 1.3 and 1.1 give 1 + 0.3 + 0.1 = 1.4.
				atkIncTotal += bf.buffImpact - 1f;
				attackIncBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.ATTACK_DEC){
				hasAttackDec = true;
				atkDecTotal -= (1f-bf.buffImpact);
			}else if(bf.buffType == BuffItem.BUFF_TYPE.DMG_B_DEC){
				hasDmgBDec = true;
				dmgBDecTotal -= (1f-bf.buffImpact);
			}else if(bf.buffType == BuffItem.BUFF_TYPE.CANT_MOVE){
				hasCantMove = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.REMOVE_N_BUFF){
				hasRemoveNBuff = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.REMOVE_P_BUFF){
				hasRemovePBuff = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.CHANGE_NORMAL){
				hasChangeNormal = true;
				changeSkillBuff = bf as GameBuffChangeSkill;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.THRON){
				hasThron = true;
				thronBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.HP_INC_BY_HIT){
				hasHpIncByHit = true;
				hpIncByHitBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.SHIELD_TIMES){
				hasShieldTimes = true;
				shieldTimesBuff = bf as GameBuffShieldTimes;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.TRANSFORM_DMG){
				hasTansformDmg = true;
				transformBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.IMMUNIZE_N_BUFF){
				hasImmunizeNBuff = true;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.CRITICAL_DMG_INC){
				hasCriticalDmgInc = true;
				criticalDmgIncBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.CRITICAL_DMG_DEC){
				hasCriticalDmgDec = true;
				criticalDmgDecBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.CRITICAL_RATE_INC){
				hasCriticalRateInc = true;
				criticalRateIncBuff = bf;
			}else if(bf.buffType == BuffItem.BUFF_TYPE.CRITICAL_RATE_DEC){
				hasCriticalRateDec = true;
				criticalRateDecBuff = bf;
			}

		}
		// Starts the push curve at full strength for a fresh knock-back; it is not reset while one
		// is already active.
		if(hasBeatBack && !last_hasBeatBack){
			beatBackTickTime = 0;
		}
		// 免疫负面buff
		if(hasImmunizeNBuff && _immunizeNBuffFx ==null){
			_immunizeNBuffFx = _gameMonster.gameEffect.createEffect("buff_immunize", null, _gameMonster);
		}else if(!hasImmunizeNBuff && _immunizeNBuffFx!=null){
			GameObject.Destroy(_immunizeNBuffFx);
			_immunizeNBuffFx = null;
		}
		// 荆棘
		if(hasThron && _thronFx ==null){
			_thronFx = _gameMonster.gameEffect.createEffect("buff_thron", null, _gameMonster);
		}else if(!hasThron && _thronFx!=null){
			GameObject.Destroy(_thronFx);
			_thronFx = null;
		}

		// 斯文，混沌，化自身减伤值到伤害上的
		if(hasTansformDmg && _transformDmgFx ==null){
			_transformDmgFx = _gameMonster.gameEffect.createEffect("buff_Siwen", null, _gameMonster);
		}else if(!hasTansformDmg && _transformDmgFx!=null){
			GameObject.Destroy(_transformDmgFx);
			_transformDmgFx = null;
		}


		// 攻击力提升
		Material newAtkMat;
		// Keyed on the effect object, so a second attack buff does not recreate it. The skill id
		// only selects the effect variant. Overlay slot 10 and the 1.3x scale target are both
		// undone when the last attack buff ends.
		if(hasAttackInc && _attackIncFx ==null){
			if(this.attackIncBuff.skillInfo !=null && this.attackIncBuff.skillInfo.getConfigSkill().id == 4643){	//熊仁
				_attackIncFx = _gameMonster.gameEffect.createEffect("buff_bear3", null, _gameMonster);
			}else{
				_attackIncFx = _gameMonster.gameEffect.createEffect("buff_attack_inc", null, _gameMonster);
			}
			 newAtkMat = PoolHandle.inst.createMat("AtkIncMaterial");
			_gameMonster.gameRender.changeMaterial(newAtkMat, 10);
			_gameMonster.targetScale = _gameMonster.normalScale*1.3f;
		}else if(!hasAttackInc && _attackIncFx!=null){
			GameObject.Destroy(_attackIncFx);
			_attackIncFx = null;
			_gameMonster.gameRender.removeEffect(10);
			_gameMonster.targetScale = _gameMonster.normalScale;
		}
		//换刃
		if(_gameMonster.go.GetComponent<GameActorRef>().leftHand!=null){
			if(hasChangeNormal && !last_hasChangeNormal){
				_changeNormalFxLeft = AllPrefabs.inst.instantiateGameObject("buff_ChangeNormalSkill");
				_changeNormalFxRight = AllPrefabs.inst.instantiateGameObject("buff_ChangeNormalSkill");
				_changeNormalFxLeft.transform.SetParent(_gameMonster.go.GetComponent<GameActorRef>().leftHand.transform,false);
				_changeNormalFxRight.transform.SetParent(_gameMonster.go.GetComponent<GameActorRef>().rightHand.transform,false);
				_changeNormalFxLeft.transform.localPosition = Vector3.zero;
				_changeNormalFxRight.transform.localPosition = Vector3.zero;
			}else if(!hasChangeNormal){
				if(last_hasChangeNormal){					
					GameObject.Destroy(_changeNormalFxLeft);
					GameObject.Destroy(_changeNormalFxRight);
					_changeNormalFxLeft = null;
					_changeNormalFxRight = null;
				}
			}
		}
		// 防御力减少
		if(hasDefenceDec && _defenceDecFx ==null){
			_defenceDecFx = _gameMonster.gameEffect.createEffect("buff_defence_dec", null, _gameMonster);
		}else if(!hasDefenceDec && _defenceDecFx!=null){
			GameObject.Destroy(_defenceDecFx);
			_defenceDecFx = null;
		}

		
		if(hasAttackDec && _attackDecFx ==null){
			_attackDecFx = _gameMonster.gameEffect.createEffect("buff_attack_dec", null, _gameMonster);
			
		}else if(!hasAttackDec && _attackDecFx!=null){
			GameObject.Destroy(_attackDecFx);
			_attackDecFx = null;
		}

		if(hasDmgBDec && _dmgBdecFx ==null){
			_dmgBdecFx = _gameMonster.gameEffect.createEffect("buff_dmg_b_dec", null, _gameMonster);
			
		}else if(!hasDmgBDec && _dmgBdecFx!=null){
			GameObject.Destroy(_dmgBdecFx);
			_dmgBdecFx = null;
		}
		
		
		// Flying raises the target by 0.2 over the configured height. On landing the target
		// returns to that height, and updateBuff lowers the weight gradually.
		if(hasFly && !last_hasFly){
			targetFlyHeight = _gameMonster.bean.configMonster.height + .2f;
		}else if(!hasFly){
			
			if(last_hasFly){
				targetFlyHeight = _gameMonster.bean.configMonster.height;
			}
		}
		
		// Material overlays are keyed by slot number; removeEffect on the same slot undoes the
		// matching changeMaterial.
		if(hasHurt && !last_hasHurt){
			Material newMtl = PoolHandle.inst.createMat("HurtMaterial");
			_gameMonster.gameRender.changeMaterial(newMtl,2);
		}else if(!hasHurt){
			
			if(last_hasHurt){
				_gameMonster.gameRender.removeEffect(2);
			}
		}




		// Skill, remove-negative and remove-positive use the same material setup on separate slots
		// 12, 20 and 21, so ending one keeps the others.
		if(hasSkill && !last_hasSkill){
			Material mt = PoolHandle.inst.createMat("SkillMaterial");
			mt.SetFloat("_GlobalScale",1.5f);
			_gameMonster.gameRender.changeMaterial(mt,12);
		}else if(!hasSkill){
			
			if(last_hasSkill){
				_gameMonster.gameRender.removeEffect(12);
			}
		}
		
		

		if(hasRemoveNBuff && !last_hasRemoveNBuff){
			Material mt = PoolHandle.inst.createMat("SkillMaterial");
			mt.SetFloat("_GlobalScale",1.5f);
			_gameMonster.gameRender.changeMaterial(mt,20);
			_removeNBuffFx  = _gameMonster.gameEffect.createEffect("buff_RemoveBuff", null, _gameMonster);
		}else if(!hasRemoveNBuff){			
			if(last_hasRemoveNBuff){
				_gameMonster.gameRender.removeEffect(20);
				GameObject.Destroy(_removeNBuffFx);
				_removeNBuffFx = null;
			}
		}


		if(hasRemovePBuff && !last_hasRemovePBuff){
			Material mt = PoolHandle.inst.createMat("SkillMaterial");
			mt.SetFloat("_GlobalScale",1.5f);
			_gameMonster.gameRender.changeMaterial(mt,21);
			_removePBuffFx  = _gameMonster.gameEffect.createEffect("buff_RemoveBuff", null, _gameMonster);
		}else if(!hasRemovePBuff){			
			if(last_hasRemovePBuff){
				_gameMonster.gameRender.removeEffect(21);
				GameObject.Destroy(_removePBuffFx);
				_removePBuffFx = null;
			}
		}
		


		// Both effects hang on the _cantMoveFX check, so the smoke effect is created and destroyed
		// together with it.
		if(hasCantMove && _cantMoveFX ==null){
			_cantMoveFX = _gameMonster.gameEffect.createEffect("buff_CantMove", null, _gameMonster);
			_cantMoveFXSmoke = _gameMonster.gameEffect.createEffect("buff_CantMove2", null, _gameMonster);
		}else if(!hasCantMove && _cantMoveFX!=null){
			GameObject.Destroy(_cantMoveFX);
			GameObject.Destroy(_cantMoveFXSmoke);
			_cantMoveFXSmoke = null;
			_cantMoveFX = null;
			
		}

		// 可抵挡伤害次数
		if(hasShieldTimes && _shieldTimesFX == null){
			_shieldTimesFX = _gameMonster.gameEffect.createEffect("buff_shield_times", null, _gameMonster);
			// Orients the effect by team: monsters face -z and other teams face +z. The shield
			// effect below uses the same rule.
			if(_gameMonster.team == GameMonster.TEAM.MONSTER){
				_shieldTimesFX.transform.LookAt(_shieldTimesFX.transform.position + Vector3.back);
				
			}else{
				_shieldTimesFX.transform.LookAt(_shieldTimesFX.transform.position + Vector3.forward);
				
			}
		}else if(!hasShieldTimes && _shieldTimesFX!=null){
			GameObject.Destroy(_shieldTimesFX);
			_shieldTimesFX = null;
		}


		if(hasShield && _shieldFX == null){
			_shieldFX = _gameMonster.gameEffect.createEffect("buff_hp_shield", null, _gameMonster);
			if(_gameMonster.team == GameMonster.TEAM.MONSTER){
				_shieldFX.transform.LookAt(_shieldFX.transform.position + Vector3.back);
				
			}else{
				_shieldFX.transform.LookAt(_shieldFX.transform.position + Vector3.forward);
				
			}
		}else if(!hasShield && _shieldFX!=null){
			GameObject.Destroy(_shieldFX);
			_shieldFX = null;
		}

		
		if(hasGBLBomb && _GBLFx == null){
			_GBLFx = _gameMonster.gameEffect.createEffect("buff_gbl_bomb", null, _gameMonster);
		}else if(!hasGBLBomb && _GBLFx!=null){
			GameObject.Destroy(_GBLFx);
			_GBLFx = null;
		}


		if(hasInvincible && _invincibleFX == null){
			_invincibleFX = _gameMonster.gameEffect.createEffect("buff_Invincible", null, _gameMonster);
		}else if(!hasInvincible && _invincibleFX!=null){
			GameObject.Destroy(_invincibleFX);
			_invincibleFX = null;
		}
		
		// skillInfo is dereferenced without a null check here, so defence buffs must carry skill
		// info. For the first listed id no effect is created; _defenceFX stays null, and this
		// branch is re-entered on each rebuild while the buff lasts.
		if(hasDefenceInc && _defenceFX == null){	
			if(defenceIncBuff.skillInfo.getConfigSkill().id == 4623){	//左星冥
			}else if(defenceIncBuff.skillInfo.getConfigSkill().id == 4592){	//阿弥陀佛
				_defenceFX = _gameMonster.gameEffect.createEffect("buff_Anmu", null, _gameMonster);
			}else if(defenceIncBuff.skillInfo.getConfigSkill().id == 4603){	//玄奘
				_defenceFX = _gameMonster.gameEffect.createEffect("buff_Xuanzang", null, _gameMonster);
			}else{
				_defenceFX = _gameMonster.gameEffect.createEffect("buff_defence", null, _gameMonster);
			}
		}else if(!hasDefenceInc && _defenceFX!=null){
			GameObject.Destroy(_defenceFX);
			_defenceFX = null;
		}

		// Dodge pairs an effect with a material overlay on slot 11; both are removed together.
		if(hasDodgeInc && _dodgeFX == null){
			_dodgeFX = _gameMonster.gameEffect.createEffect("buff_Dodge", null, _gameMonster);
			Material newdefenceMat = PoolHandle.inst.createMat("DodgeMaterial");
			_gameMonster.gameRender.changeMaterial(newdefenceMat,11);
		}else if(!hasDodgeInc && _dodgeFX!=null){	
			GameObject.Destroy(_dodgeFX);
			_dodgeFX = null;
			_gameMonster.gameRender.removeEffect(11);
		}

		// 眩晕
		if(hasStun && _stunEffect == null){
			// Stun likewise requires skillInfo. The skill id only selects between two effect
			// variants.
			if(stunBuff.skillInfo.getConfigSkill().id == 4573){
				_stunEffect = _gameMonster.gameEffect.createEffect("buff_Stun2", null, _gameMonster);
			}else{
				_stunEffect = _gameMonster.gameEffect.createEffect("buff_Stun", null, _gameMonster);
			}
		}else if(!hasStun && _stunEffect!=null){
			GameObject.Destroy(_stunEffect);
			_stunEffect = null;
		}

		//减速
		if(hasSlow && _slowEffect == null){
			
			_slowEffect = _gameMonster.gameEffect.createEffect("buff_Slow", null, _gameMonster);
			
		}else if(!hasSlow && _slowEffect!=null){
			GameObject.Destroy(_slowEffect);
			_slowEffect = null;
		}

		
		// 加速


		if(hasFast && _fastEffect == null){
			// Uses the same effect name as the transform-damage effect but its own field, so both
			// can show at once.
			_fastEffect = _gameMonster.gameEffect.createEffect("buff_Siwen", null, _gameMonster);
		}else if(!hasFast && _fastEffect!=null){
			GameObject.Destroy(_fastEffect);
			_fastEffect = null;
		}
	}
}

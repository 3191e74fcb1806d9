/*
 * Runs one battle unit, on the player side or the enemy side, as a state machine that is stepped
 * once per frame. createActor takes a GameObject from the pool, sets hp, scale, position and
 * facing, then enters IDLE. After that, update() dispatches to the handler for the current state,
 * and changeState always runs the old state's end hook before the new state's start hook. Skills
 * wait in skillList: IDLE takes the head, setSkillTarget picks the targets, and the unit either
 * runs toward them or attacks, while updateAttack fires effects and bullets on the timings read
 * from the skill config. Incoming hits pass through handleDamageInfo, which only raises isDead;
 * the next update moves the unit into DEAD, out of the live list and into listDead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameMonster
{
	public BeanMonster bean;
	public GameObject go;
	public GameEffect gameEffect;
	public GameRender gameRender;
	public PassiveSkill passiveSkill;
	private const float TOO_FAR_NEED_RUN_BACK = 6f;
	/// <summary>
	/// Animator layer index 1 gets its weight from configMonster.height at spawn, and updateDead
	/// eases it toward 0 while the unit dies.
	/// </summary>
	public const int ANIMATION_LAYER_HEIGHT = 1;
	/// <summary>
	/// Changed through changeState (the constructors aside), so every start hook is matched by the
	/// end hook of the same state.
	/// </summary>
	private GameMonster.STATE _state;
	/// <summary>
	/// Limits hurt sounds to at most one every 0.2 seconds.
	/// </summary>
	private float _lastHurtSoundTime;
	/// <summary>
	/// Spawn position. startRunToNewRound reuses its x so the unit walks back into its own lane.
	/// </summary>
	private Vector3 initPos;
	/// <summary>
	/// Slot within the row; getTargetPosition2 uses it with totalInRow to spread units across x.
	/// </summary>
	public int index;
	public int totalInRow;
	/// <summary>
	/// Any value other than NONE gives hpMax 1 and a 15 second lifetime (typeId 3024 aside), kills
	/// the unit when summonSrc dies, and removes it from every target type except OWNED_SUMMON.
	/// </summary>
	public GameMonster.SUMMON_TYPE summonType;
	/// <summary>
	/// update reads summonSrc.isDead for every summoned unit, so it has to be set whenever
	/// summonType is not NONE.
	/// </summary>
	public GameMonster summonSrc;
	/// <summary>
	/// Pending skills, used first in first out: updateIdle always takes index 0, and a BIGGER skill
	/// that loses its target is pushed back in at the front.
	/// </summary>
	public List<SkillInfo> skillList = new List<SkillInfo>();
	public float summonAtkRate = 1f;
	/// <summary>
	/// Countdown in seconds before a summon is forced dead; -1 means no countdown.
	/// </summary>
	public float forceDeadTime = -1f;
	protected GameCore _gameCore;
	public Animator _animator;
	/// <summary>
	/// The skill in progress. useSkill sets it, and the run and attack states read it until
	/// endAttack resets _skillInfo.
	/// </summary>
	private ConfigSkill _configSkill;
	private SkillInfo _skillInfo = new SkillInfo();
	private GameMonster.TARGET_TYPE _skillTarget;
	/// <summary>
	/// Filled by setSkillTarget. Entry 0 is the main target for range checks and for leaving the
	/// run or attack state; the ALL types hold every eligible unit, nearest first.
	/// </summary>
	public List<GameMonster> _skillTargets = new List<GameMonster>();
	private GameMonster.COMBO_TYPE _comboType;
	/// <summary>
	/// Apply moments so far in the current round, compared against configSkill.attackTimes.
	/// </summary>
	private int _attackApplyTimes;
	/// <summary>
	/// Bullets fired so far in the current round, compared against _attackTotalTimesDef, which is
	/// the per-skill-point limit where 0 means no limit.
	/// </summary>
	private int _attackTotalTimes;
	public int _attackTotalTimesDef;
	/// <summary>
	/// Rounds left: skillPoint for REPEAT combos, 1 for BIGGER.
	/// </summary>
	private int _attackRound;
	/// <summary>
	/// One-shot flags for each round; they are cleared again when a REPEAT round restarts.
	/// </summary>
	private bool _attackDone;
	private bool _attackEffectDone;
	private bool _attackEffectDone2;
	/// <summary>
	/// Skill ids 4112 and 4422 set this. The unit then spins on the spot instead of turning toward
	/// its targets.
	/// </summary>
	public bool isStorm;
	private float _attackTime;
	private float _attackEffectTime;
	private float _attackEffectTime2;
	private float _attackApplyTime;
	private float _attackEndTime;
	/// <summary>
	/// Destinations for the two movement states. Each is fixed once by its start hook and compared
	/// against with a 0.1 unit arrival tolerance.
	/// </summary>
	private Vector3 _runToNewRoundPosition = Vector3.zero;
	private Vector3 _runAwayPosition = Vector3.zero;
	private float _hurtTime;
	private float _idleTime;
	private float _deadTime;
	/// <summary>
	/// hp stays between 0 and hpMax. isDead can be set by damage, by summon expiry, or by another
	/// unit's shootBullet, and update turns it into the DEAD state on the next frame.
	/// </summary>
	public int hp;
	public int hpMax;
	public bool isDead;
	private Vector3 _lastHitDir = Vector3.zero;
	/// <summary>
	/// Builds up as a fraction. addRage turns each whole 1.0 into a special block for roles or a
	/// special skill for monsters.
	/// </summary>
	public float rage;
	public BuffController buffController;
	/// <summary>
	/// Normal attacks since the last new round; startRunToNewRound sets it back to 0.
	/// </summary>
	private int _recordWaveNormalAttackTimes;
	/// <summary>
	/// When it reaches 1 and there is no CHANGE_NORMAL buff, IDLE switches to RUN_AWAY. startAttack
	/// adds 0.5 per qualifying hit, so two such hits are enough.
	/// </summary>
	public float runAwayHopeValue;
	/// <summary>
	/// Optional destination for RUN_AWAY. Vector3.zero means step 2 units back toward the unit's
	/// own side instead.
	/// </summary>
	public Vector3 runAwayMovePostion = Vector3.zero;
	private BossSkill bossSkill;
	/// <summary>
	/// Treated as a radius and subtracted from distances in range checks; units with bossType 1 are
	/// forced to 1.
	/// </summary>
	public float monsterSizeExpand;
	/// <summary>
	/// Ensures the hurt text indicator is registered with UINormalHurtText only once.
	/// </summary>
	private bool hasIndicator;
	/// <summary>
	/// Set from outside; updateIdle clears it and starts RUN_TO_NEW_ROUND.
	/// </summary>
	public bool readyToRunToNewRound;
	private Material _deadMat;
	/// <summary>
	/// 5 units per second normally, and 20 during the melee dash in updateRunToTarget.
	/// endRunToTarget puts it back to 5.
	/// </summary>
	private float _moveSpeed = 5f;
	/// <summary>
	/// State for the line effect of skill id 4683: the effect object, its bullet and the hooked
	/// enemy. update redraws the line every frame until tryClearTufuGouZi clears it.
	/// </summary>
	private GameObject tufuEffectGo;
	private GameObject tufuBulletGo;
	private GameObject tufuEnemyGo;
	/// <summary>
	/// Stacking state for damage text; see playTextAnim.
	/// </summary>
	private float _lastPlayTextTime;
	private float _playTextHeight;
	public Vector3 recordPos = Vector3.zero;
	/// <summary>
	/// update moves localScale toward targetScale, so assigning targetScale gives a smooth size
	/// change; normalScale records the size at spawn.
	/// </summary>
	public Vector3 normalScale = Vector3.one;
	public Vector3 targetScale = Vector3.one;

	/// <summary>
	/// Leaves bean, _gameCore and every helper null, so neither createActor nor update can run on
	/// an instance made this way.
	/// </summary>
	public GameMonster()
	{
		this._state = GameMonster.STATE.NONE;
	}

	/// <summary>
	/// Builds the helpers, each of which holds this unit. No GameObject exists until createActor is
	/// called.
	/// </summary>
	public GameMonster(BeanMonster bean, GameMonster.TEAM team, int index, int totalInRow, GameCore gameCore)
	{
		this._state = GameMonster.STATE.NONE;
		this.bean = bean;
		this.team = team;
		this.index = index;
		this.totalInRow = totalInRow;
		this._gameCore = gameCore;
		this.gameEffect = new GameEffect(this);
		this.gameRender = new GameRender(this);
		this.passiveSkill = new PassiveSkill(this, bean.configMonster.passiveSkillMode);
		this.buffController = new BuffController(this);
		this.monsterSizeExpand = bean.configMonster.sizeExpand;
	}

	/// <summary>
	/// Fixed at construction. It picks the tag, hp scaling, spawn side, facing and which list in
	/// the game core is friend or enemy.
	/// </summary>
	public GameMonster.TEAM team { get; protected set; }

	public GameMonster.STATE getState()
	{
		return this._state;
	}

	/// <summary>
	/// Summons always get 1. Everyone else gets bean.hp plus the jewel bonus, truncated: 1000 +
	/// 50.7 gives 1050. For monsters, createActor then multiplies by hpRate and rounds up, so 1050
	/// × 1.5 gives 1575.
	/// </summary>
	private int getHPMax()
	{
		if (this.summonType != GameMonster.SUMMON_TYPE.NONE)
		{
			return 1;
		}
		return (int)(this.bean.hp + this.bean.jewelBoost.hpK);
	}

	/// <summary>
	/// Spreads positionTotal units evenly across x from -2.5 to 2.5 at depth zDiff. With 3 units
	/// the step is 2.5, so indices 0, 1 and 2 land at x -2.5, 0 and 2.5. A total of 1 or less puts
	/// the unit at x 0. positionIndex is not range-checked.
	/// </summary>
	public Vector3 getTargetPosition2(int positionIndex, int positionTotal, float zDiff)
	{
		Vector3 result = Vector3.zero;
		float z = 0f;
		z += zDiff;
		if (positionTotal > 1)
		{
			float step = 5f / (positionTotal - 1);
			float halfWidth = 2.5f;
			result = new Vector3(-halfWidth + positionIndex * step, 0f, z);
		}
		else
		{
			result = new Vector3(0f, 0f, z);
		}
		return result;
	}

	/// <summary>
	/// Order matters here: hp and scale come first, then the data components, the animator lookup
	/// and the position, then bossSkill is created before changeState(IDLE) so that startIdle can
	/// ask it for HP-triggered skills.
	/// </summary>
	public void createActor(int waveIndex, Vector3 custumPos, bool isRespawn = false, GameMonster.SUMMON_TYPE summonType = GameMonster.SUMMON_TYPE.NONE, float summonAtkRate = 1f, float forceScale = -1f)
	{
		this.summonType = summonType;
		this.summonAtkRate = summonAtkRate;
		this.go = PoolHandle.inst.createGameObject(this.bean.configMonster.prefab);
		if (this.team == GameMonster.TEAM.ROLE)
		{
			this.go.tag = "role";
			this.hpMax = this.getHPMax();
			this.hp = this.hpMax;
		}
		else if (this.team == GameMonster.TEAM.MONSTER)
		{
			this.go.tag = "enemy";
			this.hpMax = Mathf.CeilToInt(this.getHPMax() * this.bean.hpRate);
			this.hp = this.hpMax;
		}
		// A forceScale of -1 means no override, so the prefab scale is multiplied by
		// bean.sizeScale.
		if (forceScale == -1f)
		{
			this.normalScale = this.go.transform.localScale * this.bean.sizeScale;
		}
		else
		{
			this.normalScale = this.go.transform.localScale * forceScale;
		}
		if (this.bean.bossType == 1)
		{
			this.monsterSizeExpand = 1f;
		}
		this.go.transform.localScale = this.normalScale;
		this.targetScale = this.normalScale;
		// GameActorData links the GameObject back to this unit, so code that only holds the
		// GameObject can reach the unit.
		this.go.AddComponent<GameActorRef>();
		this.go.AddComponent<GameActorData>();
		this.go.GetComponent<GameActorData>().gameMonster = this;
		// The animator is taken from the children. Later calls such as SetLayerWeight need it to
		// be present.
		this._animator = this.go.GetComponentInChildren<Animator>();
		// Vector3.zero counts as "no custom position", so the exact origin cannot be asked for
		// through this parameter.
		if (custumPos != Vector3.zero)
		{
			this.initPos = custumPos;
		}
		else if (this.team == GameMonster.TEAM.ROLE)
		{
			if (isRespawn)
			{
				// Respawned roles appear 25 units behind the current camera z, and monsters 25
				// units ahead of it, each shifted by frontAdjust. With currentZ 40 and frontAdjust
				// 1, a role lands at z 16 and a monster at z 64.
				this.initPos = this.getTargetPosition2(this.index, this.totalInRow, GameCamera.currentZ + this.bean.frontAdjust - 25f);
			}
			else
			{
				this.initPos = this.getTargetPosition2(this.index, this.totalInRow, this.bean.frontAdjust);
			}
		}
		else if (this.team == GameMonster.TEAM.MONSTER)
		{
			this.initPos = this.getTargetPosition2(this.index, this.totalInRow, GameCamera.currentZ + 25f - this.bean.frontAdjust);
		}
		this.go.transform.position = this.initPos;
		// Roles face +z and monsters face -z, toward each other.
		if (this.team == GameMonster.TEAM.ROLE)
		{
			this.go.transform.LookAt(this.go.transform.position + Vector3.forward);
		}
		else if (this.team == GameMonster.TEAM.MONSTER)
		{
			this.go.transform.LookAt(this.go.transform.position + Vector3.back);
		}
		this._animator.SetLayerWeight(1, this.bean.configMonster.height);
		if (this.bean.bossType != 0 && UINormalBattleLeftTop.inst != null)
		{
			UINormalBattleLeftTop.inst.setLastAttackEnemy(this);
		}
		this.gameRender.init();
		if (this.bean.bossType == 1)
		{
			this.bossSkill = new BossSkill(this);
			this._gameCore.bossBornPos = this.go.transform.position;
		}
		// Summons other than typeId 3024 get a 15 second lifetime, counted down in update.
		if (this.summonType != GameMonster.SUMMON_TYPE.NONE && this.bean.typeId != 3024)
		{
			this.forceDeadTime = 15f;
		}
		this.changeState(GameMonster.STATE.IDLE);
		// A respawned unit gets 4 seconds of INVINCIBLE, added after it has entered IDLE.
		if (isRespawn)
		{
			GameBuff invincibleBuff = new GameBuff();
			invincibleBuff.buffDuration = 4f;
			invincibleBuff.buffType = BuffItem.BUFF_TYPE.INVINCIBLE;
			this.buffController.addBuff(new List<GameBuff>
			{
				invincibleBuff
			});
		}
		if (UINormalBattleCenter.inst != null && this.bean.bossType == 1)
		{
			UINormalBattleCenter.inst.markBossCreated(this);
		}
		if (this.summonType != GameMonster.SUMMON_TYPE.NONE)
		{
			this.gameEffect.createEffect("buff_Summy", null, this);
		}
		if (this.bean.bossType == 1)
		{
			this.gameEffect.createEffect("fx_n_boss", null, this);
		}
		else if (this.bean.bossType == 2)
		{
			this.gameEffect.createEffect("fx_n_boss2", null, this);
		}
	}

	/// <summary>
	/// Runs the end hook of the state being left, then stores the new state and runs its start
	/// hook. Passing the current state runs both again, so ATTACK to ATTACK restarts the attack.
	/// NONE and HURT have no hooks.
	/// </summary>
	public void changeState(GameMonster.STATE state)
	{
		if (this._state == GameMonster.STATE.ATTACK)
		{
			this.endAttack();
		}
		else if (this._state == GameMonster.STATE.RUN_TO_TARGET)
		{
			this.endRunToTarget();
		}
		else if (this._state == GameMonster.STATE.RUN_TO_NEW_ROUND)
		{
			this.endRunToNewRound();
		}
		else if (this._state == GameMonster.STATE.RUN_AWAY)
		{
			this.endRunAway();
		}
		this._state = state;
		if (this._state == GameMonster.STATE.IDLE)
		{
			this.startIdle();
		}
		else if (this._state == GameMonster.STATE.ATTACK)
		{
			this.startAttack();
		}
		else if (this._state == GameMonster.STATE.RUN_TO_TARGET)
		{
			this.startRunToTarget();
		}
		else if (this._state != GameMonster.STATE.HURT)
		{
			if (this._state == GameMonster.STATE.DEAD)
			{
				this.startDead();
			}
			else if (this._state == GameMonster.STATE.RUN_TO_NEW_ROUND)
			{
				this.startRunToNewRound();
			}
			else if (this._state == GameMonster.STATE.RUN_AWAY)
			{
				this.startRunAway();
			}
		}
	}

	/// <summary>
	/// Drops every queued skill and heads 6 units toward the enemy side, at the spawn x. A role at
	/// (1.2, 0, 10) with initPos.x -2.5 goes to (-2.5, 0, 16). It also removes the CHANGE_NORMAL
	/// and POS_BACK buffs and clears the run-away state.
	/// </summary>
	private void startRunToNewRound()
	{
		this.skillList.Clear();
		this._runToNewRoundPosition = this.go.transform.position;
		this._runToNewRoundPosition.x = this.initPos.x;
		if (this.team == GameMonster.TEAM.MONSTER)
		{
			this._runToNewRoundPosition.z -= 6f;
		}
		else if (this.team == GameMonster.TEAM.ROLE)
		{
			this._runToNewRoundPosition.z += 6f;
		}
		this.buffController.removeBuffByType(BuffItem.BUFF_TYPE.CHANGE_NORMAL);
		this.buffController.removeBuffByType(BuffItem.BUFF_TYPE.POS_BACK);
		this._animator.SetBool("isMove", true);
		this._recordWaveNormalAttackTimes = 0;
		this.recordPos = Vector3.zero;
		this.runAwayHopeValue = 0f;
		this.runAwayMovePostion = Vector3.zero;
	}

	private void endRunToNewRound()
	{
	}

	/// <summary>
	/// The animator speed is set back to 1 because a stun in IDLE sets it to 0. The unit then moves
	/// from its live list into listDead before the UI and AI are told, so they see the updated
	/// lists. Kill statistics go to beanDeadEnemy in GBL battles, and otherwise to the PvE counters
	/// when teamType is 1.
	/// </summary>
	private void startDead()
	{
		this._animator.speed = 1f;
		if (this.bean.battleCoinOnBody > 0)
		{
			GameObject coinEffect = this.gameEffect.createEffect("other_reward_coin", null, this);
			this._gameCore.rewardInBattle.add(coinEffect.GetComponentInChildren<ParticleSystem>(), this.bean.battleCoinOnBody);
		}
		this._animator.SetTrigger("die");
		this._deadTime = 0f;
		if (this.team == GameMonster.TEAM.ROLE)
		{
			this._gameCore.listRoles.Remove(this);
		}
		else
		{
			this._gameCore.listMonster.Remove(this);
		}
		this._gameCore.listDead.Add(this);
		UINormalBlockBottom.inst.updateAllBlocks();
		if (this.team == GameMonster.TEAM.MONSTER)
		{
			this._gameCore.blockAI.onSomeOneDead();
		}
		UINormalBattleLeftTop.inst.updateLeader();
		GameBattleStatus battleStatus = GameData.getInst().battleStatus;
		if (this._gameCore.isGBL && this.team == GameMonster.TEAM.MONSTER)
		{
			VALRARIX.BeanDeadEnemy beanDeadEnemy = new VALRARIX.BeanDeadEnemy();
			beanDeadEnemy.count = 1;
			beanDeadEnemy.id = this.bean.typeId;
			beanDeadEnemy.level = this.bean.level;
			GameData.getInst().battleStatus.beanDeadEnemy.Add(beanDeadEnemy);
		}
		else if (battleStatus.currentTeam.teamType == 1 && this.team == GameMonster.TEAM.MONSTER)
		{
			if (this.bean.bossType == 0)
			{
				battleStatus.pveEnemyKilled++;
			}
			else
			{
				battleStatus.pveBossKilled++;
			}
		}
		GameEventListener.inst.dispatchEvent(10005, null);
	}

	/// <summary>
	/// Death timeline: for the first 0.2 seconds the body slides along the last hit direction at 5
	/// units per second. At 2 seconds the dead material replaces the normal one and the shadow is
	/// hidden. From 2 to 5 seconds _Amount rises from 0 to 3. At 5 seconds the GameObject is
	/// destroyed, after which update stops at its go == null check.
	/// </summary>
	private void updateDead()
	{
		// Updated every frame while the unit is dying, and only for monsters that are not summons.
		if (this.summonType == GameMonster.SUMMON_TYPE.NONE && this.team == GameMonster.TEAM.MONSTER)
		{
			this._gameCore.lastDeadMonsterPos = this.go.transform.position;
		}
		// Keeping the previous time lets the 2 second crossing be detected exactly once, so the
		// dead material is made a single time.
		float previousDeadTime = this._deadTime;
		this._deadTime += Time.deltaTime;
		if (this._deadTime < 0.2f)
		{
			Vector3 vMove = this._lastHitDir.normalized * Time.deltaTime * 5f;
			this.moveMonster(vMove);
		}
		if (this._deadTime >= 2f && previousDeadTime < 2f)
		{
			this._deadMat = PoolHandle.inst.createMat("DeadMaterial");
			this._deadMat.SetFloat("_Amount", 0f);
			this.gameRender.changeMaterial(this._deadMat, GameRender.MATERIAL_TYPE.DEAD);
			this.go.GetComponent<GameActorRef>().hideShadow();
		}
		if (this._deadTime >= 2f)
		{
			this._deadMat.SetFloat("_Amount", this._deadTime - 2f);
			this.gameRender.changeMaterial(this._deadMat, GameRender.MATERIAL_TYPE.DEAD);
		}
		if (this._deadTime >= 5f)
		{
			UnityEngine.Object.Destroy(this.go);
		}
		// Each frame closes 10% of the remaining gap, so the layer fades smoothly instead of
		// snapping to 0.
		float layerWeight = this._animator.GetLayerWeight(1);
		layerWeight = Mathf.Lerp(layerWeight, 0f, 0.1f);
		this._animator.SetLayerWeight(1, layerWeight);
	}

	/// <summary>
	/// The target type comes from skillPoint - 1, clamped to 0, so points 0 and 1 share entry 0.
	/// The range check measures edge to edge: a distance of 5 minus radii 0.5 and 1 gives 3.5,
	/// which exceeds a range of 3, so the unit runs. With no live main target the state does not
	/// change and the skill is simply not used.
	/// </summary>
	public void useSkill(SkillInfo info)
	{
		this._configSkill = info.getConfigSkill();
		this._skillInfo = info;
		this._skillTarget = this._configSkill.targetTypeList[Mathf.Max(0, this._skillInfo.skillPoint - 1)];
		this.setSkillTarget(this._skillTarget);
		if (this._skillTargets.Count > 0 && !this._skillTargets[0].isDead)
		{
			if (Vector3.Distance(this._skillTargets[0].go.transform.position, this.go.transform.position) - this._skillTargets[0].monsterSizeExpand - this.monsterSizeExpand > this._configSkill.range)
			{
				this.changeState(GameMonster.STATE.RUN_TO_TARGET);
			}
			else
			{
				this.changeState(GameMonster.STATE.ATTACK);
			}
		}
	}

	/// <summary>
	/// Every entry into IDLE appends the skills that the boss's HP thresholds have triggered.
	/// </summary>
	private void startIdle()
	{
		this._idleTime = 0f;
		if (this.bossSkill != null)
		{
			List<SkillInfo> hpTriggerSkill = this.bossSkill.getHpTriggerSkill();
			if (hpTriggerSkill.Count > 0)
			{
				this.skillList.AddRange(hpTriggerSkill);
			}
		}
	}

	/// <summary>
	/// Checks in priority order: game over, stun (which also freezes the animator), knock effects,
	/// a pending new round, a queued skill, running away, and finally the default attack. Because
	/// the last branch always tries a skill, IDLE normally lasts only one frame.
	/// </summary>
	private void updateIdle()
	{
		if (this._gameCore.isGameOver())
		{
			return;
		}
		if (this.buffController.hasStun)
		{
			this._animator.speed = 0f;
		}
		else
		{
			this._animator.speed = 1f;
		}
		if (this.buffController.hasStun || this.buffController.hasBeatBack || this.buffController.hasFly)
		{
			return;
		}
		if (this.readyToRunToNewRound)
		{
			this.readyToRunToNewRound = false;
			this.changeState(GameMonster.STATE.RUN_TO_NEW_ROUND);
			return;
		}
		this._idleTime += Time.deltaTime;
		if (this.skillList.Count > 0)
		{
			SkillInfo skillInfo = this.skillList[0];
			this.useSkill(skillInfo);
			// The skill is removed after useSkill, so it is consumed even if useSkill found no
			// live target.
			this.skillList.Remove(skillInfo);
			if (skillInfo.getSlot() == 1)
			{
				this.passiveSkill.recordAndCheck(PassiveSkill.PASSIVESKILL_CONDITION.NORMAL_ATTACK_COUNT, 1, null);
			}
		}
		else if (!this.buffController.hasChangeNormal && this.runAwayHopeValue >= 1f)
		{
			this.changeState(GameMonster.STATE.RUN_AWAY);
		}
		else
		{
			if (this.buffController.hasChangeNormal)
			{
				// Under CHANGE_NORMAL, the buff provides replacement skill ids; -1 means none is
				// ready, and no skill starts.
				int skillId = this.buffController.changeSkillBuff.popSkillID();
				if (skillId != -1)
				{
					this.useSkill(new SkillInfo(this.bean, skillId, 0));
				}
			}
			else
			{
				this.useSkill(new SkillInfo(this.bean, 0, 0));
			}
			this.passiveSkill.recordAndCheck(PassiveSkill.PASSIVESKILL_CONDITION.NORMAL_ATTACK_COUNT, 1, null);
			this._recordWaveNormalAttackTimes++;
		}
	}

	/// <summary>
	/// Goes to runAwayMovePostion if one was given; otherwise it steps 2 units back toward the
	/// unit's own side (+z for monsters, -z for roles), clamped by limitPos. Both run-away inputs
	/// are then cleared.
	/// </summary>
	private void startRunAway()
	{
		this._runAwayPosition = this.go.transform.position;
		if (this.runAwayMovePostion != Vector3.zero)
		{
			this._runAwayPosition = this.runAwayMovePostion;
		}
		else if (this.team == GameMonster.TEAM.MONSTER)
		{
			this._runAwayPosition.z += 2f;
		}
		else if (this.team == GameMonster.TEAM.ROLE)
		{
			this._runAwayPosition.z -= 2f;
		}
		this._runAwayPosition = GameMonster.limitPos(this._runAwayPosition);
		this._animator.SetBool("isMove", true);
		this.runAwayHopeValue = 0f;
		this.runAwayMovePostion = Vector3.zero;
	}

	private void endRunAway()
	{
		this._animator.SetBool("isMove", false);
	}

	/// <summary>
	/// Arrives within 0.1 units. Movement waits until base layer 0 is actually in the MOVE state,
	/// so the unit does not slide while the transition plays.
	/// </summary>
	private void updateRunAway()
	{
		float distance = Vector3.Distance(this.go.transform.position, this._runAwayPosition);
		if (distance <= 0.1f)
		{
			this.changeState(GameMonster.STATE.IDLE);
		}
		else if (this._animator.GetCurrentAnimatorStateInfo(0).IsName("MOVE"))
		{
			this.lookTarget(this._runAwayPosition, false);
			this.runToTarget(this._runAwayPosition);
		}
	}

	private void startRunToTarget()
	{
		this.runAwayHopeValue = 0f;
		this._animator.SetBool("isMove", true);
	}

	/// <summary>
	/// Putting the speed back to 5 here ends any dash, whatever state comes next.
	/// </summary>
	private void endRunToTarget()
	{
		this._moveSpeed = 5f;
		this._animator.SetBool("isMove", false);
	}

	private void updateRunToNewRound()
	{
		float distance = Vector3.Distance(this.go.transform.position, this._runToNewRoundPosition);
		if (distance <= 0.1f)
		{
			this.changeState(GameMonster.STATE.IDLE);
		}
		else if (this._animator.GetCurrentAnimatorStateInfo(0).IsName("MOVE"))
		{
			this.lookTarget(this._runToNewRoundPosition, false);
			this.runToTarget(this._runToNewRoundPosition);
		}
	}

	/// <summary>
	/// Goes back to IDLE if the main target has gone. A beat-back pauses the chase. A lookTarget
	/// position of Vector3.zero means turning toward the centre of the targets.
	/// </summary>
	private void updateRunToTarget()
	{
		if (this._skillTargets.Count < 1 || this._skillTargets[0].go == null)
		{
			this.changeState(GameMonster.STATE.IDLE);
			return;
		}
		if (this.buffController.hasBeatBack)
		{
			return;
		}
		float distance = Vector3.Distance(this.go.transform.position, this._skillTargets[0].go.transform.position) - this.monsterSizeExpand - this._skillTargets[0].monsterSizeExpand;
		// Dash rule: a skill outside slot 0, with a melee range of 1.5 or less, aimed at a near or
		// far enemy, switches to speed 20 once the target is within 8 units edge to edge. The
		// check against 20 makes it, and its effect, happen once per run.
		if (this._moveSpeed != 20f && distance < 8f && this._skillInfo.getSlot() != 0 && this._configSkill.range <= 1.5f && (this._skillTarget == GameMonster.TARGET_TYPE.NEAR_ENEMY || this._skillTarget == GameMonster.TARGET_TYPE.FAR_ENEMY))
		{
			this._moveSpeed = 20f;
			this.gameEffect.createEffect("buff_Summy", this, this);
		}
		if (distance <= this._configSkill.range)
		{
			this.changeState(GameMonster.STATE.ATTACK);
		}
		else if (this._animator.GetCurrentAnimatorStateInfo(0).IsName("MOVE"))
		{
			this.lookTarget(Vector3.zero, false);
			this.runToTarget(this._skillTargets[0].go.transform.position);
		}
	}

	/// <summary>
	/// Reads the timings and the per-skill-point arrays (at index skillPoint - 1, clamped to 0),
	/// resets every counter and flag for the first round, and starts the animation trigger, whose
	/// speed parameter is named after the anim plus "Speed". Normal attacks (slot 0) set
	/// isFighting, which changes CompareDis.
	/// </summary>
	private void startAttack()
	{
		int slot = this._skillInfo.getSlot();
		if (slot == 0)
		{
			this._gameCore.isFighting = true;
		}
		GameEventListener.inst.dispatchEvent(1004, this._configSkill.id.ToString());
		if (this._configSkill.anim.Length > 0)
		{
			if (this._configSkill.animSpeed != 0f)
			{
				this._animator.SetFloat(this._configSkill.anim + "Speed", this._configSkill.animSpeed);
			}
			else
			{
				this._animator.SetFloat(this._configSkill.anim + "Speed", 1f);
			}
			this._animator.SetTrigger(this._configSkill.anim);
		}
		this._attackApplyTime = this._configSkill.applyTime;
		this._attackEndTime = this._configSkill.endTime;
		this._attackEffectTime = this._configSkill.effectTime[Mathf.Max(0, this._skillInfo.skillPoint - 1)];
		this._attackEffectTime2 = this._configSkill.effectTime2[Mathf.Max(0, this._skillInfo.skillPoint - 1)];
		this._attackTotalTimesDef = this._configSkill.attackTotalTimes[Mathf.Max(0, this._skillInfo.skillPoint - 1)];
		this._comboType = this._configSkill.comboType;
		if (this._configSkill.id == 4112 || this._configSkill.id == 4422)
		{
			this.isStorm = true;
		}
		if (this._configSkill.skillType == ConfigSkill.SKILL_TYPE.TRAP)
		{
			// Trap skills turn at once to face the nearest opposing unit before casting.
			GameMonster nearestEnemy = this._gameCore.getNearFarMonster((this.team != GameMonster.TEAM.MONSTER) ? GameMonster.TEAM.MONSTER : GameMonster.TEAM.ROLE, this.go.transform.position, true);
			if (nearestEnemy != null)
			{
				this.lookTarget(nearestEnemy.go.transform.position, true);
			}
		}
		// REPEAT plays the whole attack skillPoint times, so point 3 gives 3 rounds; BIGGER plays
		// once. Point 0 gives 0, which behaves like a single round because rounds only repeat
		// while the count is above 1.
		this._attackRound = ((this._comboType != GameMonster.COMBO_TYPE.BIGGER) ? this._skillInfo.skillPoint : 1);
		this._attackApplyTimes = 0;
		this._attackTotalTimes = 0;
		this._attackTime = 0f;
		this._attackDone = false;
		this._attackEffectDone = false;
		this._attackEffectDone2 = false;
		if (!string.IsNullOrEmpty(this._configSkill.startEffect))
		{
			this.gameEffect.createEffect(this._configSkill.startEffect, this, null);
		}
		if (this._skillInfo.getSlot() == 2)
		{
			this._gameCore.setSpecialMode(true, this, this._configSkill);
		}
		if (this._skillInfo.getConfigSkill().showHint)
		{
			UINormalBattleLeftTop.inst.showHint(this, this._configSkill);
		}
		// A normal attack from a unit with positive frontAdjust, on a target with frontAdjust 0
		// that is not a bossType 1 boss, pushes that target halfway toward running away.
		if (this._skillInfo.getSlot() == 0 && this.bean.configMonster.frontAdjust > 0f && this._skillTargets[0].bean.configMonster.frontAdjust == 0f && this._skillTargets[0].bean.bossType != 1)
		{
			this._skillTargets[0].runAwayHopeValue += 0.5f;
		}
		if (this.isStorm)
		{
			this._animator.SetBool("isAttacking", true);
		}
	}

	/// <summary>
	/// _skillInfo.Reset() acts on the SkillInfo object that was handed to useSkill. Slot 2 skills
	/// leave the special mode they entered in startAttack, and any line from skill 4683 is removed.
	/// </summary>
	private void endAttack()
	{
		this.isStorm = false;
		if (this._skillInfo.getSlot() == 2)
		{
			this._gameCore.setSpecialMode(false, null, null);
		}
		this.tryClearTufuGouZi();
		this._skillInfo.Reset();
		this._animator.SetBool("isAttacking", false);
		this._gameCore.checkTooCrowed(this);
	}

	/// <summary>
	/// Destroying the effect and nulling the bullet and enemy references stops update from
	/// redrawing the line.
	/// </summary>
	private void tryClearTufuGouZi()
	{
		if (this.tufuEffectGo != null)
		{
			UnityEngine.Object.Destroy(this.tufuEffectGo);
			this.tufuBulletGo = null;
			this.tufuEnemyGo = null;
		}
	}

	/// <summary>
	/// Each frame advances _attackTime and fires the effect, the second effect and the apply step
	/// once each when their times pass. It then either schedules another apply, starts another
	/// round, or leaves to IDLE once the end time is reached.
	/// </summary>
	private void updateAttack()
	{
		if (this._skillTargets.Count < 1 || this._skillTargets[0].go == null || this._skillTargets[0].isDead)
		{
			if (!this._attackDone)
			{
				// The clone has to be made here: changeState below runs endAttack, which resets
				// _skillInfo. Only BIGGER skills whose apply step never ran are re-queued at the
				// front.
				SkillInfo retrySkill = this._skillInfo.clone();
				if (retrySkill.getConfigSkill() != null && retrySkill.getConfigSkill().comboType == GameMonster.COMBO_TYPE.BIGGER)
				{
					this.skillList.Insert(0, retrySkill);
				}
			}
			this.changeState(GameMonster.STATE.IDLE);
			return;
		}
		if (this.isStorm)
		{
			// 3500 degrees per second around y.
			this.go.transform.Rotate(Vector3.up * 3500f * Time.deltaTime);
		}
		else
		{
			this.lookTarget(Vector3.zero, false);
		}
		this._attackTime += Time.deltaTime;
		if (this._attackTime > this._attackEffectTime && !this._attackEffectDone)
		{
			this._attackEffectDone = true;
			if (!string.IsNullOrEmpty(this._configSkill.effect))
			{
				string effectPrefab = this.getEffectPrefab(this._configSkill.effect);
				if (effectPrefab != null)
				{
					// One effect per target, unless the prefab's EffectAdjust marks it as ONE, in
					// which case only the first target gets it. Skill 4683 keeps its effect as the
					// line object.
					foreach (GameMonster target in this._skillTargets)
					{
						GameObject effectGo = this.gameEffect.createEffect(effectPrefab, this, target);
						if (this._configSkill.id == 4683)
						{
							this.tufuEffectGo = effectGo;
						}
						if (effectGo.GetComponent<EffectAdjust>().target == EffectAdjust.TARGET.ONE)
						{
							break;
						}
					}
				}
			}
		}
		if (this._attackTime > this._attackEffectTime2 && !this._attackEffectDone2)
		{
			this._attackEffectDone2 = true;
			if (!string.IsNullOrEmpty(this._configSkill.effect2))
			{
				string effectPrefab2 = this.getEffectPrefab(this._configSkill.effect2);
				if (effectPrefab2 != null)
				{
					foreach (GameMonster target in this._skillTargets)
					{
						GameObject effectGo2 = this.gameEffect.createEffect(effectPrefab2, this, target);
						if (effectGo2.GetComponent<EffectAdjust>().target == EffectAdjust.TARGET.ONE)
						{
							break;
						}
					}
				}
			}
		}
		if (this._attackTime > this._attackApplyTime && !this._attackDone)
		{
			int slot = this._skillInfo.getSlot();
			GameEventListener.inst.dispatchEvent(1005, this._configSkill.id.ToString());
			this._attackDone = true;
			this._attackApplyTimes++;
			GameMonster previousTarget = null;
			float delay = 0f;
			float speedInc = 0f;
			// One pass sends a bullet to each live target. Transmit skills chain: each later
			// bullet starts from the previous target and is delayed by the hop length divided by
			// bullet speed, so a 6 unit hop at speed 12 adds 0.5 seconds. Skills 4411, 4052 and
			// 4503 stagger by 0.1 seconds instead.
			using (List<GameMonster>.Enumerator enumerator = this._skillTargets.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GameMonster target = enumerator.Current;
					if (!target.isDead)
					{
						DamageInfo damageInfo = GameFormula.getDamage(this.go, target.go, this._skillInfo);
						damageInfo.effectIndex = this._attackTotalTimes;
						GameObject shootFrom;
						if (this._configSkill.isTransmit() && previousTarget != null)
						{
							// shootFrom and shootTarget are shared marker objects on the actors.
							// Each one is moved into place just before its bullet is created from
							// it.
							shootFrom = previousTarget.go.GetComponent<GameActorRef>().shootFrom;
							if (this._configSkill.id == 4062)
							{
								shootFrom.transform.position = previousTarget.go.GetComponent<GameActorRef>().bottom.transform.position;
							}
							else
							{
								shootFrom.transform.position = previousTarget.go.GetComponent<GameActorRef>().center.transform.position;
							}
						}
						else
						{
							shootFrom = this.go.GetComponent<GameActorRef>().shootFrom;
							if (this._configSkill.id == 4062)
							{
								shootFrom.transform.position = this.go.GetComponent<GameActorRef>().bottom.transform.position;
							}
							else
							{
								shootFrom.transform.position = this.go.GetComponent<GameActorRef>().shootPoint.transform.position;
							}
						}
						GameObject shootTarget = target.go.GetComponent<GameActorRef>().shootTarget;
						if (this._configSkill.id == 4062)
						{
							shootTarget.transform.position = target.go.GetComponent<GameActorRef>().bottom.transform.position;
						}
						else
						{
							shootTarget.transform.position = target.go.GetComponent<GameActorRef>().center.transform.position;
						}
						this.shootBullet(this._configSkill, shootFrom, shootTarget, target, damageInfo, delay, speedInc);
						if (this._configSkill.isTransmit())
						{
							Vector3 hop = shootFrom.transform.position - shootTarget.transform.position;
							delay += hop.magnitude / (this._configSkill.bulletSpeed + speedInc);
						}
						else if (this._configSkill.id == 4411 || this._configSkill.id == 4052 || this._configSkill.id == 4503)
						{
							delay += 0.1f;
						}
						previousTarget = target;
						this._attackTotalTimes++;
						// Stops once the per-point bullet limit is reached. Traps hit only one
						// target, except when they consume an owned summon.
						if (this._attackTotalTimesDef > 0 && this._attackTotalTimes >= this._attackTotalTimesDef)
						{
							break;
						}
						if (this._configSkill.skillType == ConfigSkill.SKILL_TYPE.TRAP && this._skillTarget != GameMonster.TARGET_TYPE.OWNED_SUMMON)
						{
							break;
						}
					}
				}
			}
		}
		if (this._attackDone)
		{
			// Another apply follows while either the apply count or the bullet count is short.
			// With a limit of 5 and 2 targets, passes continue until 5 bullets have gone. The gaps
			// for skill 4682 after each apply are 1.8, 0.5, 0.7, 0.3 and then 0.9 seconds.
			if (this._attackApplyTimes < this._configSkill.attackTimes || this._attackTotalTimes < this._attackTotalTimesDef)
			{
				this._attackDone = false;
				if (this._configSkill.id == 4533)
				{
					if (this._attackApplyTimes == 1)
					{
						this._attackApplyTime += 0.6f;
					}
					else if (this._attackApplyTimes == 2)
					{
						this._attackApplyTime += 0.8f;
					}
				}
				else if (this._configSkill.id == 4682)
				{
					if (this._attackApplyTimes == 1)
					{
						this._attackApplyTime += 1.8f;
					}
					else if (this._attackApplyTimes == 2)
					{
						this._attackApplyTime += 0.5f;
					}
					else if (this._attackApplyTimes == 3)
					{
						this._attackApplyTime += 0.7f;
					}
					else if (this._attackApplyTimes == 4)
					{
						this._attackApplyTime += 0.3f;
					}
					else
					{
						this._attackApplyTime += 0.9f;
					}
				}
				else
				{
					this._attackApplyTime += this._configSkill.attackTimeSpace;
				}
			}
		}
		// Starts the next REPEAT round from scratch: timers, counters and flags are reset and the
		// animation trigger fires again.
		if (this._attackDone && this._attackRound > 1)
		{
			this._attackDone = false;
			this._attackEffectDone = false;
			this._attackEffectDone2 = false;
			this._attackRound--;
			this._attackTime = 0f;
			this._attackApplyTimes = 0;
			this._attackTotalTimes = 0;
			this._attackApplyTime = this._configSkill.applyTime;
			this._animator.SetTrigger(this._configSkill.anim);
		}
		// A single dead target ends the attack at once. Normal attacks stretch their end time by
		// slow and fast buffs: an end time of 1.2 with a slow impact of 0.5 becomes 2.4 seconds.
		// Other slots use the raw end time.
		if (this._skillTargets.Count == 1 && this._skillTargets[0].isDead)
		{
			this.changeState(GameMonster.STATE.IDLE);
		}
		else if (this._skillInfo.getSlot() == 0)
		{
			float speedFactor = 1f;
			if (this.buffController.hasSlow)
			{
				speedFactor *= this.buffController.slowBuff.buffImpact;
			}
			if (this.buffController.hasFast)
			{
				speedFactor *= this.buffController.fastBuff.buffImpact;
			}
			if (this._attackTime > this._attackEndTime / speedFactor && this._attackDone)
			{
				this.changeState(GameMonster.STATE.IDLE);
			}
		}
		else if (this._attackTime > this._attackEndTime && this._attackDone)
		{
			this.changeState(GameMonster.STATE.IDLE);
		}
	}

	/// <summary>
	/// NORMAL skills fly at the target object. TRAP and SUMMON land at a point: either the position
	/// of an owned summon, which is marked dead and so consumed, or the centre of the live targets.
	/// Other skill types fire nothing.
	/// </summary>
	public void shootBullet(ConfigSkill configSkill, GameObject shootFrom, GameObject shootTarget, GameMonster targetMonster, DamageInfo damageInfo, float delayTime, float speedInc)
	{
		List<GameBuff> buffs = configSkill.getGameBuff();
		if (configSkill.skillType == ConfigSkill.SKILL_TYPE.NORMAL)
		{
			this.shootBulletToTarget(configSkill, shootFrom, shootTarget, damageInfo, buffs, delayTime, speedInc);
		}
		else if (configSkill.skillType == ConfigSkill.SKILL_TYPE.TRAP || configSkill.skillType == ConfigSkill.SKILL_TYPE.SUMMON)
		{
			if (this._skillTarget == GameMonster.TARGET_TYPE.OWNED_SUMMON)
			{
				targetMonster.isDead = true;
				this.shootBulletToPos(this._configSkill, shootFrom, targetMonster.go.transform.position, damageInfo, buffs, delayTime, speedInc);
			}
			else
			{
				this.shootBulletToPos(this._configSkill, shootFrom, this.getSkillTargetsCenterPoint(), damageInfo, buffs, delayTime, speedInc);
			}
		}
	}

	/// <summary>
	/// Averages the positions of live targets: (0,0,10) and (2,0,14) give (1,0,12). With no live
	/// targets it returns Vector3.zero, which lookTarget and shootBulletToPos both treat as
	/// "nothing to do".
	/// </summary>
	private Vector3 getSkillTargetsCenterPoint()
	{
		int aliveCount = 0;
		Vector3 center = default(Vector3);
		for (int i = 0; i < this._skillTargets.Count; i++)
		{
			if (!this._skillTargets[i].isDead)
			{
				center += this._skillTargets[i].go.transform.position;
				aliveCount++;
			}
		}
		if (aliveCount >= 1)
		{
			center *= 1f / aliveCount;
		}
		return center;
	}

	/// <summary>
	/// Vector3.zero means face the centre of the skill targets. Without immediately, each call
	/// turns only 10% of the way, so facing is eased over many frames.
	/// </summary>
	private void lookTarget(Vector3 pos, bool immediately = false)
	{
		float t = 0.1f;
		if (immediately)
		{
			t = 1f;
		}
		if (pos == Vector3.zero)
		{
			Vector3 skillTargetsCenterPoint = this.getSkillTargetsCenterPoint();
			if (skillTargetsCenterPoint != Vector3.zero)
			{
				Vector3 direction = skillTargetsCenterPoint - this.go.transform.position;
				if (direction != Vector3.zero)
				{
					Quaternion rotation = default(Quaternion);
					rotation.SetLookRotation(direction);
					rotation = Quaternion.Lerp(this.go.transform.rotation, rotation, t);
					this.go.transform.rotation = rotation;
				}
			}
		}
		else
		{
			Vector3 direction = pos - this.go.transform.position;
			if (direction != Vector3.zero)
			{
				Quaternion rotation = default(Quaternion);
				rotation.SetLookRotation(direction);
				rotation = Quaternion.Lerp(this.go.transform.rotation, rotation, t);
				this.go.transform.rotation = rotation;
			}
		}
	}

	/// <summary>
	/// Keeps x within ±2.85 in every mode. z is clamped to -3..33 only in PvP.
	/// </summary>
	public static Vector3 limitPos(Vector3 v)
	{
		v.x = Mathf.Clamp(v.x, -2.85f, 2.85f);
		if (GameCore.inst.isPvp())
		{
			v.z = Mathf.Clamp(v.z, -3f, 33f);
		}
		return v;
	}

	/// <summary>
	/// CANT_MOVE blocks every move made through here, including the slide at death. Each move is
	/// clamped by limitPos.
	/// </summary>
	public void moveMonster(Vector3 vMove)
	{
		if (this.buffController.hasCantMove)
		{
			return;
		}
		this.go.transform.Translate(vMove, Space.World);
		Vector3 position = this.go.transform.position;
		position = GameMonster.limitPos(position);
		this.go.transform.position = position;
	}

	/// <summary>
	/// Steps _moveSpeed × deltaTime toward pos. At 5 units per second and 60 fps that is about
	/// 0.083 units, inside the 0.1 arrival tolerance.
	/// </summary>
	private void runToTarget(Vector3 pos)
	{
		Vector3 direction = (pos - this.go.transform.position).normalized;
		Vector3 vMove = this._moveSpeed * direction * Time.deltaTime;
		this.moveMonster(vMove);
	}

	/// <summary>
	/// The list is chosen by enum order: values up to ALL_FRIENDS are friend types and values from
	/// ALL_ENEMIES up are enemy types. A role takes listMonster for enemies; a monster takes
	/// listMonster for friends. Ordinary types consider only units that are not summons, while
	/// OWNED_SUMMON considers only summons sharing this unit's configMonster, or, for configMonster
	/// id 3638, summons of id 3024. If nothing qualifies, _skillTargets is left empty.
	/// </summary>
	private void setSkillTarget(GameMonster.TARGET_TYPE targetType)
	{
		List<GameMonster> candidates = this._gameCore.listRoles;
		this._skillTargets.Clear();
		if (targetType == GameMonster.TARGET_TYPE.SELF)
		{
			this._skillTargets.Add(this);
			return;
		}
		if (this.team == GameMonster.TEAM.ROLE)
		{
			if (targetType > GameMonster.TARGET_TYPE.ALL_FRIENDS)
			{
				candidates = this._gameCore.listMonster;
			}
		}
		else if (targetType < GameMonster.TARGET_TYPE.ALL_ENEMIES)
		{
			candidates = this._gameCore.listMonster;
		}
		List<GameMonster> eligible = new List<GameMonster>();
		for (int i = 0; i < candidates.Count; i++)
		{
			GameMonster candidate = candidates[i];
			if (targetType != GameMonster.TARGET_TYPE.OWNED_SUMMON && candidate.summonType == GameMonster.SUMMON_TYPE.NONE)
			{
				eligible.Add(candidate);
			}
			else if (targetType == GameMonster.TARGET_TYPE.OWNED_SUMMON && candidate.summonType != GameMonster.SUMMON_TYPE.NONE)
			{
				if (this.bean.configMonster.id == 3638)
				{
					if (candidate.bean.configMonster.id == 3024)
					{
						eligible.Add(candidate);
					}
				}
				else if (candidate.bean.configMonster == this.bean.configMonster)
				{
					eligible.Add(candidate);
				}
			}
		}
		candidates = eligible;
		if (candidates.Count == 0)
		{
			return;
		}
		List<GameMonster.CampareParam> compareParams = new List<GameMonster.CampareParam>();
		int targetIndex = 0;
		if (targetType == GameMonster.TARGET_TYPE.RANDOM_ENEMY || targetType == GameMonster.TARGET_TYPE.RANDOM_FRIEND)
		{
			targetIndex = UnityEngine.Random.Range(0, candidates.Count);
			this._skillTargets.Add(candidates[targetIndex]);
		}
		else
		{
			for (int j = 0; j < candidates.Count; j++)
			{
				GameMonster candidate = candidates[j];
				float dis = Vector3.Distance(this.go.transform.position, candidate.go.transform.position);
				int hpLeft = candidate.hp;
				int hpLoss = candidate.hpMax - candidate.hp;
				float disToCamera = Vector3.Distance(GameCamera.inst.currentPosition, candidate.go.transform.position);
				// Each snapshot records the candidate's index in the filtered list, so the sorts
				// below can be mapped back to units.
				GameMonster.CampareParam param = new GameMonster.CampareParam(j, dis, disToCamera, hpLeft, hpLoss, candidate.go.transform.position, candidate.go.transform.position.z - this.go.transform.position.z);
				compareParams.Add(param);
			}
			if (targetType == GameMonster.TARGET_TYPE.ALL_ENEMIES || targetType == GameMonster.TARGET_TYPE.ALL_FRIENDS || targetType == GameMonster.TARGET_TYPE.OWNED_SUMMON)
			{
				compareParams.Sort(new Comparison<GameMonster.CampareParam>(this.CompareDis));
				foreach (GameMonster.CampareParam campareParam in compareParams)
				{
					this._skillTargets.Add(candidates[campareParam.nPosID]);
				}
			}
			else
			{
				if (targetType == GameMonster.TARGET_TYPE.NEAR_FRIEND || targetType == GameMonster.TARGET_TYPE.NEAR_ENEMY)
				{
					compareParams.Sort(new Comparison<GameMonster.CampareParam>(this.CompareDis));
					targetIndex = compareParams[0].nPosID;
				}
				else if (targetType == GameMonster.TARGET_TYPE.FAR_ENEMY || targetType == GameMonster.TARGET_TYPE.FAR_FRIEND)
				{
					compareParams.Sort(new Comparison<GameMonster.CampareParam>(this.CompareDis));
					targetIndex = compareParams[compareParams.Count - 1].nPosID;
				}
				else if (targetType == GameMonster.TARGET_TYPE.FRONT_ENEMY || targetType == GameMonster.TARGET_TYPE.FRONT_FRIEND)
				{
					// Sorted by ascending z: FRONT_ENEMY takes the largest z and FRONT_FRIEND the
					// smallest.
					compareParams.Sort(new Comparison<GameMonster.CampareParam>(GameMonster.CompareZ));
					if (targetType == GameMonster.TARGET_TYPE.FRONT_ENEMY)
					{
						targetIndex = compareParams[compareParams.Count - 1].nPosID;
					}
					else if (targetType == GameMonster.TARGET_TYPE.FRONT_FRIEND)
					{
						targetIndex = compareParams[0].nPosID;
					}
				}
				else if (targetType == GameMonster.TARGET_TYPE.HP_LESS_ENEMY || targetType == GameMonster.TARGET_TYPE.HP_LESS_FRIEND)
				{
					compareParams.Sort(new Comparison<GameMonster.CampareParam>(GameMonster.CompareHp));
					targetIndex = compareParams[0].nPosID;
				}
				else if (targetType == GameMonster.TARGET_TYPE.LOSS_HP_MAX_FRIEND)
				{
					compareParams.Sort(new Comparison<GameMonster.CampareParam>(GameMonster.CompareHpLoss));
					targetIndex = compareParams[compareParams.Count - 1].nPosID;
				}
				this._skillTargets.Add(candidates[targetIndex]);
			}
		}
	}

	/// <summary>
	/// Ascending world z.
	/// </summary>
	public static int CompareZ(GameMonster.CampareParam f1, GameMonster.CampareParam f2)
	{
		if (f1.pos.z > f2.pos.z)
		{
			return 1;
		}
		if (f1.pos.z < f2.pos.z)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// While fighting, candidates more than 6 units from the camera sort after the others; apart
	/// from that, distance to this unit is ascending. A unit 3 away but 8 from the camera comes
	/// after one 5 away and 2 from the camera.
	/// </summary>
	public int CompareDis(GameMonster.CampareParam f1, GameMonster.CampareParam f2)
	{
		if (this._gameCore.isFighting)
		{
			if (f1.disToCamera > 6f)
			{
				return 1;
			}
			if (f2.disToCamera > 6f)
			{
				return -1;
			}
		}
		float dis1 = f1.fDis;
		float dis2 = f2.fDis;
		if (dis1 > dis2)
		{
			return 1;
		}
		if (dis1 < dis2)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Ascending remaining hp, so index 0 is the weakest.
	/// </summary>
	public static int CompareHp(GameMonster.CampareParam f1, GameMonster.CampareParam f2)
	{
		if (f1.hpLeft > f2.hpLeft)
		{
			return 1;
		}
		if (f1.hpLeft < f2.hpLeft)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Ascending hp lost, so the last entry is the most wounded.
	/// </summary>
	public static int CompareHpLoss(GameMonster.CampareParam f1, GameMonster.CampareParam f2)
	{
		if (f1.hpLoss > f2.hpLoss)
		{
			return 1;
		}
		if (f1.hpLoss < f2.hpLoss)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Does nothing during a boss entrance, a tutorial pause, once the object is destroyed, or when
	/// deltaTime is 0. A change to DEAD, or a stun forcing IDLE, returns before this frame's state
	/// update and buff update.
	/// </summary>
	public void update()
	{
		if (this._gameCore.bossComing || this._gameCore.tutorialPause)
		{
			return;
		}
		if (this.go == null)
		{
			return;
		}
		if (Time.deltaTime == 0f)
		{
			return;
		}
		if (!this.hasIndicator && UINormalHurtText.inst != null && this.summonType == GameMonster.SUMMON_TYPE.NONE)
		{
			this.hasIndicator = true;
			UINormalHurtText.inst.addIndicator(this);
		}
		// Closes deltaTime × 4 of the remaining gap each frame, about 6.7% at 60 fps.
		this.go.transform.localScale = Vector3.Lerp(this.go.transform.localScale, this.targetScale, Time.deltaTime * 4f);
		if (!this.isDead && this.forceDeadTime > 0f && this.summonType != GameMonster.SUMMON_TYPE.NONE)
		{
			this.forceDeadTime -= Time.deltaTime;
			if (this.forceDeadTime < 0f)
			{
				this.isDead = true;
			}
		}
		if (!this.isDead && this.summonType != GameMonster.SUMMON_TYPE.NONE && this.summonSrc.isDead)
		{
			this.isDead = true;
		}
		if (this.isDead && this._state != GameMonster.STATE.DEAD)
		{
			this.changeState(GameMonster.STATE.DEAD);
			return;
		}
		if (!this.isDead && this.buffController.hasStun && this._state != GameMonster.STATE.IDLE)
		{
			this.changeState(GameMonster.STATE.IDLE);
			return;
		}
		if (this._state == GameMonster.STATE.IDLE)
		{
			this.updateIdle();
		}
		else if (this._state == GameMonster.STATE.ATTACK)
		{
			this.updateAttack();
		}
		else if (this._state == GameMonster.STATE.RUN_TO_TARGET)
		{
			this.updateRunToTarget();
		}
		else if (this._state == GameMonster.STATE.RUN_TO_NEW_ROUND)
		{
			this.updateRunToNewRound();
		}
		else if (this._state == GameMonster.STATE.DEAD)
		{
			this.updateDead();
		}
		else if (this._state != GameMonster.STATE.HURT)
		{
			if (this._state == GameMonster.STATE.RUN_AWAY)
			{
				this.updateRunAway();
			}
		}
		if (!this.isDead)
		{
			this.buffController.update();
		}
		else
		{
			this.buffController.disableAllBuff();
		}
		// While its bullet exists, the 4683 line runs from the shoot point to the bullet; after
		// that it runs to the hooked enemy's centre. It is cleared once the two are within 2 units
		// and the apply step has run.
		if (this.tufuEffectGo != null)
		{
			if (this.tufuBulletGo != null)
			{
				Vector3 lineStart = this.go.GetComponent<GameActorRef>().shootPoint.transform.position;
				Vector3 lineEnd = this.tufuBulletGo.transform.position;
				this.tufuEffectGo.GetComponent<LineRenderer>().SetPosition(0, lineStart);
				this.tufuEffectGo.GetComponent<LineRenderer>().SetPosition(1, lineEnd);
				this.tufuEffectGo.transform.Find("gouzi").transform.position = lineEnd;
			}
			else if (this.tufuEnemyGo != null)
			{
				Vector3 lineStart = this.go.GetComponent<GameActorRef>().shootPoint.transform.position;
				Vector3 lineEnd = this.tufuEnemyGo.GetComponent<GameActorRef>().center.transform.position;
				this.tufuEffectGo.GetComponent<LineRenderer>().SetPosition(0, lineStart);
				this.tufuEffectGo.GetComponent<LineRenderer>().SetPosition(1, lineEnd);
				this.tufuEffectGo.transform.Find("gouzi").transform.position = lineEnd;
				if (Vector3.Distance(lineStart, lineEnd) < 2f && this._attackDone)
				{
					this.tryClearTufuGouZi();
				}
			}
		}
		// Bosses gain bossSpInc rage per second, or 0.1 if that is 0, which with SP enabled means
		// about one special skill every 10 seconds.
		if (this.bean.bossType == 1 && !this._gameCore.isGameOver())
		{
			float rageRate = this.bean.bossSpInc;
			if (rageRate == 0f)
			{
				rageRate = 0.1f;
			}
			this.addRage(Time.deltaTime * rageRate);
		}
	}

	public void addBuff(List<GameBuff> buff)
	{
		if (this.isDead)
		{
			return;
		}
		if (buff.Count == 0)
		{
			return;
		}
		this.buffController.addBuff(buff);
	}

	/// <summary>
	/// Heals a share of hpMax, truncated: rate 0.15 on hpMax 1000 gives 150. The return value is
	/// the computed amount before capping, so at 900 hp it still returns 150 while hp stops at
	/// 1000.
	/// </summary>
	public int heal(float healRate)
	{
		if (this.isDead)
		{
			return 0;
		}
		int amount = (int)(healRate * this.hpMax);
		this.hp += amount;
		this.hp = Mathf.Min(this.hpMax, this.hp);
		return amount;
	}

	/// <summary>
	/// Heal amount = healRate × skillDmg × comboImproveRate, truncated and then capped at hpMax.
	/// </summary>
	public int healByDPH(float healRate, float skillDmg, float comboImproveRate)
	{
		if (this.isDead)
		{
			return 0;
		}
		int amount = (int)(healRate * skillDmg * comboImproveRate);
		this.hp += amount;
		this.hp = Mathf.Min(this.hpMax, this.hp);
		return amount;
	}

	/// <summary>
	/// Heals baseDamage × suckRate, truncated and then capped at hpMax.
	/// </summary>
	public int suck(int baseDamage, float suckRate)
	{
		if (this.isDead)
		{
			return 0;
		}
		int amount = (int)(baseDamage * suckRate);
		this.hp += amount;
		this.hp = Mathf.Min(this.hpMax, this.hp);
		return amount;
	}

	/// <summary>
	/// After a pause of more than 1 second the text starts at height 0.3. Each non-critical hit
	/// raises it by 0.1 and wraps to 0 once it passes 0.8 (0.4, 0.5, …, 0.8, then 0), while
	/// critical hits keep the current height.
	/// </summary>
	public void playTextAnim(DamageInfo damageInfo)
	{
		if (Time.time - this._lastPlayTextTime > 1f)
		{
			this._playTextHeight = 0.3f;
		}
		this._lastPlayTextTime = Time.time;
		if (!damageInfo.isCriticalHit)
		{
			this._playTextHeight += 0.1f;
			if (this._playTextHeight > 0.8f)
			{
				this._playTextHeight = 0f;
			}
		}
		if (UINormalHurtText.inst != null)
		{
			UINormalHurtText.inst.addHurtText(this, damageInfo, this._playTextHeight);
		}
	}

	/// <summary>
	/// Order: redirection to a teammate, hit-back, the attacker's passive, then either healing or
	/// damage after shields, followed by life steal, heal-on-hit and thorns. Death only sets isDead
	/// here.
	/// </summary>
	public void handleDamageInfo(DamageInfo damageInfo)
	{
		if (this.isDead)
		{
			return;
		}
		if (this.team == GameMonster.TEAM.MONSTER && !this._gameCore.isPvp() && this.bean.bossType != 0)
		{
			UINormalBattleLeftTop.inst.setLastAttackEnemy(this);
		}
		// The first teammate with TansformDmg takes the hit in this unit's place. That unit has
		// the buff, so it cannot redirect again.
		if (!this.buffController.hasTansformDmg && damageInfo.damage > 0)
		{
			List<GameMonster> teammates = (this.team != GameMonster.TEAM.MONSTER) ? this._gameCore.listRoles : this._gameCore.listMonster;
			GameMonster redirectTarget = null;
			for (int i = 0; i < teammates.Count; i++)
			{
				if (teammates[i].buffController.hasTansformDmg)
				{
					redirectTarget = teammates[i];
					break;
				}
			}
			if (redirectTarget != null)
			{
				damageInfo.b = redirectTarget;
				redirectTarget.handleDamageInfo(damageInfo);
				return;
			}
		}
		if (damageInfo.damage > 0)
		{
			// At most once per second, a hit queues a hit-back skill (slot 5, point 1) and
			// interrupts a normal attack or a run to use it.
			if (this.buffController.hasHitBack && Time.time > this.buffController.lastHitBackTime + 1f)
			{
				this.buffController.lastHitBackTime = Time.time;
				SkillInfo hitBackSkill = new SkillInfo(this.bean, 5, 1);
				this.skillList.Add(hitBackSkill);
				this.tryToNextSkill();
			}
			if (this.buffController.hasShield)
			{
				ParticleSystem subParticle = this.buffController._shieldFX.GetComponent<EffectAdjust>().subParticle;
				if (subParticle != null)
				{
					subParticle.Play();
				}
			}
		}
		if (damageInfo.shootOnTarget && (damageInfo.damage > 0 || damageInfo.hpIncrease > 0) && damageInfo.a != null && !damageInfo.a.isDead && damageInfo.skillInfo != null && damageInfo.skillInfo.getSlot() == 1)
		{
			damageInfo.a.passiveSkill.recordAndCheck(PassiveSkill.PASSIVESKILL_CONDITION.HIT, 1, this.go);
		}
		if (damageInfo.hpIncrease > 0)
		{
			GameEventListener.inst.dispatchEvent(1000, "heal");
			this.hp += damageInfo.hpIncrease;
			this.hp = Mathf.Min(this.hpMax, this.hp);
		}
		else if (!this.buffController.hasInvincible && damageInfo.shootOnTarget)
		{
			float time = Time.time;
			if (time - this._lastHurtSoundTime > 0.2f)
			{
				float roll = UnityEngine.Random.Range(0f, 1f);
				if (roll < 0.333f)
				{
					GameEventListener.inst.dispatchEvent(1000, "dmg");
				}
				else if (roll < 0.6666f)
				{
					GameEventListener.inst.dispatchEvent(1000, "dmg2");
				}
				else
				{
					GameEventListener.inst.dispatchEvent(1000, "dmg3");
				}
				this._lastHurtSoundTime = time;
			}
			// A times-shield uses one charge and cancels the whole hit. A hp-shield absorbs damage
			// and passes on only the overflow: shieldHP 30 against 50 damage leaves -20, so 20
			// gets through and the shield is marked dead.
			int shieldedDamage = 0;
			if (this.buffController.hasShieldTimes)
			{
				this.buffController.shieldTimesBuff.timesLeft--;
				if (this.buffController.shieldTimesBuff.timesLeft <= 0)
				{
					this.buffController.shieldTimesBuff.markDead = true;
				}
				damageInfo.damage = 0;
			}
			if (this.buffController.hasShield)
			{
				shieldedDamage = damageInfo.damage;
				this.buffController.shieldBuff.shieldHP -= shieldedDamage;
				int overflow = -this.buffController.shieldBuff.shieldHP;
				if (this.buffController.shieldBuff.shieldHP <= 0)
				{
					this.buffController.shieldBuff.markDead = true;
				}
				if (overflow > 0)
				{
					damageInfo.damage = overflow;
				}
				else
				{
					damageInfo.damage = 0;
				}
			}
			GameBuff hurtBuff = new GameBuff();
			hurtBuff.buffType = BuffItem.BUFF_TYPE.HURT;
			hurtBuff.buffDuration = 0.1f;
			this.buffController.addBuff(new List<GameBuff>
			{
				hurtBuff
			});
			if (damageInfo.a != null)
			{
				this._lastHitDir = damageInfo.b.go.transform.position - damageInfo.a.go.transform.position;
			}
			else
			{
				this._lastHitDir = Vector3.zero;
			}
			this.hp -= damageInfo.damage;
			this.hp = Mathf.Max(0, this.hp);
			ModelTutorial modelTutorial = GameUser.inst.modelTutorial;
			// While the tutorial has mask 2 set, hp cannot drop below 1, so the unit cannot die.
			if (modelTutorial.isOn && modelTutorial.hasMask(2u))
			{
				this.hp = Mathf.Max(this.hp, 1);
			}
			if (this.hp == 0 && !this.isDead)
			{
				this.isDead = true;
			}
			// Life steal happens when the skill has a suck rate or the attacker has the suck buff.
			// It is based on damageInfo.damage as it stands after shields.
			if (((damageInfo.configSkill != null && damageInfo.configSkill.suck > 0f) || (damageInfo.a != null && damageInfo.a.buffController.hasSuckBlood)) && damageInfo.a != null && !damageInfo.a.isDead)
			{
				damageInfo.b.gameEffect.createEffect("buff_BeSuckBlood", null, damageInfo.b);
				damageInfo.a.handleSuckBlood(damageInfo);
			}
			if (!this.isDead && this.buffController.hasHpIncByHit)
			{
				int hpIncrease = Mathf.CeilToInt(this.hpMax * this.buffController.hpIncByHitBuff.buffImpact);
				DamageInfo healInfo = new DamageInfo();
				healInfo.hpIncrease = hpIncrease;
				this.handleDamageInfo(healInfo);
			}
			// Thorns are not reflected onto an attacker that also has thorns, so two thorned units
			// cannot bounce damage back and forth.
			if (this.buffController.hasThron && damageInfo.a != null && !damageInfo.a.isDead && !damageInfo.a.buffController.hasThron)
			{
				damageInfo.a.handleThron(damageInfo, this.buffController.thronBuff.buffImpact);
			}
			if (this.buffController.hasShield)
			{
				damageInfo.damage += shieldedDamage;
			}
		}
		// Damage text shows 0 for hits that were cancelled by invincibility or a times-shield.
		if (this.buffController.hasInvincible || this.buffController.hasShieldTimes)
		{
			damageInfo.damage = 0;
		}
		this.playTextAnim(damageInfo);
	}

	/// <summary>
	/// Runs on the original attacker. Attacker and target are swapped and the damage becomes
	/// ceil(damage × rate): 45 at 0.3 gives 14. It is never critical, and it passes through this
	/// unit's own shields.
	/// </summary>
	public void handleThron(DamageInfo damageInfo, float rate)
	{
		DamageInfo reflected = new DamageInfo
		{
			a = damageInfo.b,
			b = damageInfo.a,
			comboCount = 0,
			damage = Mathf.CeilToInt(damageInfo.damage * rate),
			configSkill = damageInfo.configSkill,
			elementRate = damageInfo.elementRate,
			isCriticalHit = false,
			shootOnTarget = true,
			skillInfo = damageInfo.skillInfo
		};
		this.handleDamageInfo(reflected);
	}

	/// <summary>
	/// A suck buff's rate takes priority over the skill's own suck value. The text shows the amount
	/// healed.
	/// </summary>
	public void handleSuckBlood(DamageInfo damageInfo)
	{
		int amount = 0;
		if (this.buffController.hasSuckBlood)
		{
			amount = this.suck(damageInfo.damage, this.buffController.suckBloodBuff.buffImpact);
		}
		else if (damageInfo.configSkill.suck > 0f)
		{
			amount = this.suck(damageInfo.damage, damageInfo.configSkill.suck);
		}
		this.playTextAnim(new DamageInfo
		{
			hpIncrease = amount
		});
		this.gameEffect.createEffect("buff_SuckBlood", this, null);
	}

	/// <summary>
	/// Only roles add blocks, one tryAddBlock call per block, as normal blocks.
	/// </summary>
	public void addBlock(int blockCount)
	{
		if (this.team == GameMonster.TEAM.ROLE)
		{
			for (int i = 1; i <= blockCount; i++)
			{
				UINormalBlockBottom.inst.tryAddBlock(this.bean.typeId, false);
			}
		}
	}

	/// <summary>
	/// Spends rage in whole units: 0.9 + 0.6 is 1.5, which converts once and leaves 0.5. While SP
	/// is disabled, the added value is dropped.
	/// </summary>
	public void addRage(float value)
	{
		if (!this._gameCore.isSpEnabled(this))
		{
			return;
		}
		this.rage += value;
		while (this.rage >= 1f)
		{
			if (this.team == GameMonster.TEAM.ROLE)
			{
				UINormalBlockBottom.inst.tryAddBlock(this.bean.typeId, true);
			}
			else if (this.team == GameMonster.TEAM.MONSTER)
			{
				this.addSpecialSkill(0);
			}
			this.rage -= 1f;
		}
	}

	/// <summary>
	/// The spirit value is added even for a dead unit. The queued skill is slot 1 at skillPoint;
	/// for typeId 3638 it becomes slot 5 if a slot 1 skill is already queued or one of its 3024
	/// summons is on the team. Living shadows of the same type copy the skill. Points 0/1, 2 and 3
	/// add 0.2, 0.4 and 0.6 rage, except for bossType 1.
	/// </summary>
	public void addSkill(int skillPoint)
	{
		this._gameCore.addSpiritValue(this.team, skillPoint);
		if (this.isDead)
		{
			return;
		}
		SkillInfo skillInfo = new SkillInfo(this.bean, 1, skillPoint);
		if (this.bean.typeId == 3638)
		{
			for (int i = 0; i < this.skillList.Count; i++)
			{
				if (this.skillList[i].getSlot() == 1)
				{
					skillInfo = new SkillInfo(this.bean, 5, skillPoint);
					break;
				}
			}
			List<GameMonster> teamForSummon = (this.team != GameMonster.TEAM.MONSTER) ? this._gameCore.listRoles : this._gameCore.listMonster;
			for (int j = 0; j < teamForSummon.Count; j++)
			{
				GameMonster teammate = teamForSummon[j];
				if (teammate.summonType != GameMonster.SUMMON_TYPE.NONE && teammate.bean.typeId == 3024)
				{
					skillInfo = new SkillInfo(this.bean, 5, skillPoint);
					break;
				}
			}
		}
		this.skillList.Add(skillInfo);
		List<GameMonster> teamForShadows = (this.team != GameMonster.TEAM.MONSTER) ? this._gameCore.listRoles : this._gameCore.listMonster;
		for (int k = 0; k < teamForShadows.Count; k++)
		{
			GameMonster teammate = teamForShadows[k];
			if (teammate.summonType == GameMonster.SUMMON_TYPE.SHADOW && !teammate.isDead && teammate.bean.typeId == this.bean.typeId)
			{
				teammate.skillList.Add(skillInfo.clone());
				teammate.tryToNextSkill();
			}
		}
		if (this._gameCore.isSpEnabled(this) && this.bean.bossType != 1)
		{
			if (skillPoint == 0 || skillPoint == 1)
			{
				this.addRage(0.2f);
			}
			else if (skillPoint == 2)
			{
				this.addRage(0.4f);
			}
			else if (skillPoint == 3)
			{
				this.addRage(0.6f);
			}
		}
		this.tryToNextSkill();
		// A 3-point combo gives every other teammate the PASSIVE_O_COMBLE3 buff with a duration of
		// about 10 million seconds, then rechecks their passives.
		if (skillPoint == 3)
		{
			List<GameMonster> teamForBuff = (this.team != GameMonster.TEAM.MONSTER) ? this._gameCore.listRoles : this._gameCore.listMonster;
			for (int l = 0; l < teamForBuff.Count; l++)
			{
				GameMonster teammate = teamForBuff[l];
				if (teammate != this)
				{
					GameBuff comboBuff = new GameBuff();
					comboBuff.buffType = BuffItem.BUFF_TYPE.PASSIVE_O_COMBLE3;
					comboBuff.buffDuration = 9.999999E+06f;
					teammate.addBuff(new List<GameBuff>
					{
						comboBuff
					});
					teammate.passiveSkill.check();
				}
			}
		}
		this.passiveSkill.recordAndCheck(PassiveSkill.PASSIVESKILL_CONDITION.BLOCK_COMBO, skillPoint, null);
		this.passiveSkill.recordAndCheck(PassiveSkill.PASSIVESKILL_CONDITION.BLOCK_COUNT, skillPoint, null);
	}

	/// <summary>
	/// Bosses take their next special skills from bossSkill, which ignores skillPoint. Other units
	/// use their slot 2 skill. A CREATE_BLOCK skill is never queued: its buffImpact text is read as
	/// an int block count, and skill 4492 also gives that count to the team leader.
	/// </summary>
	public void addSpecialSkill(int skillPoint)
	{
		if (this.isDead)
		{
			return;
		}
		List<SkillInfo> specialSkills = new List<SkillInfo>();
		if (this.bossSkill != null)
		{
			specialSkills.AddRange(this.bossSkill.getNextSpecialSkill());
		}
		else
		{
			SkillInfo skillInfo = new SkillInfo(this.bean, 2, skillPoint);
			if (skillInfo.getConfigSkill().buffType == BuffItem.BUFF_TYPE.CREATE_BLOCK)
			{
				int blockCount = int.Parse(skillInfo.getConfigSkill().buffImpact);
				if (skillInfo.getConfigSkill().id == 4492)
				{
					this.addBlock(blockCount);
					GameMonster leader = this._gameCore.getGameMonster(GameCore.getLeaderID(this.team), this.team);
					leader.addBlock(blockCount);
				}
				else
				{
					this.addBlock(blockCount);
				}
				return;
			}
			specialSkills.Add(skillInfo);
		}
		for (int i = 0; i < specialSkills.Count; i++)
		{
			this.skillList.Add(specialSkills[i]);
		}
		this.tryToNextSkill();
	}

	/// <summary>
	/// Only a normal attack (slot 0) or a run is interrupted. In IDLE the next updateIdle takes the
	/// new head of skillList, while higher-slot attacks play out.
	/// </summary>
	public void tryToNextSkill()
	{
		if (this._state == GameMonster.STATE.ATTACK && this._skillInfo.getSlot() == 0)
		{
			this.changeState(GameMonster.STATE.IDLE);
		}
		else if (this._state == GameMonster.STATE.RUN_TO_TARGET)
		{
			this.changeState(GameMonster.STATE.IDLE);
		}
	}

	/// <summary>
	/// For skillPoint above 1, a level variant "&lt;prefab&gt;_&lt;point&gt;" is used when that
	/// resource exists, for example "_3" at point 3.
	/// </summary>
	private string getBulletPrefab(ConfigSkill configSkill)
	{
		string prefab = configSkill.bulletPrefab;
		if (this._skillInfo.skillPoint > 1)
		{
			string levelPrefab = prefab + "_" + this._skillInfo.skillPoint;
			if (ResManager.instance.contain(levelPrefab))
			{
				prefab = levelPrefab;
			}
		}
		return prefab;
	}

	/// <summary>
	/// Chooses a level variant the same way, but returns null when the final name is not a known
	/// resource, so callers skip the effect.
	/// </summary>
	private string getEffectPrefab(string prefab)
	{
		if (this._skillInfo.skillPoint > 1)
		{
			string levelPrefab = prefab + "_" + this._skillInfo.skillPoint;
			if (ResManager.instance.contain(levelPrefab))
			{
				prefab = levelPrefab;
			}
		}
		if (ResManager.instance.contain(prefab))
		{
			return prefab;
		}
		return null;
	}

	/// <summary>
	/// Returns null without firing when the target point is Vector3.zero, which is what
	/// getSkillTargetsCenterPoint gives when no target is alive. The ground target is set after
	/// init.
	/// </summary>
	private GameBullet shootBulletToPos(ConfigSkill bean, GameObject shootFrom, Vector3 shootTargetGlobalPos, DamageInfo damage, List<GameBuff> buff, float delayTime, float speedInc)
	{
		if (shootTargetGlobalPos == Vector3.zero)
		{
			return null;
		}
		string bulletPrefab = this.getBulletPrefab(bean);
		GameObject bulletGo = PoolHandle.inst.createGameObject(bulletPrefab, shootFrom.transform.position, default(Quaternion));
		bulletGo.AddComponent<GameBullet>();
		GameBullet bullet = bulletGo.GetComponent<GameBullet>();
		bullet.init(bean, this.go, shootFrom.transform.parent, shootFrom.transform.localPosition, null, Vector3.zero, damage, buff, delayTime, speedInc);
		bullet.setShootTargetGlobalPos(shootTargetGlobalPos);
		return bullet;
	}

	public GameBullet shootBulletToTarget(ConfigSkill bean, GameObject shootFrom, GameObject theShootTarget, DamageInfo damage, List<GameBuff> buff, float delayTime, float speedInc)
	{
		string bulletPrefab = this.getBulletPrefab(bean);
		GameObject bulletGo = PoolHandle.inst.createGameObject(bulletPrefab, shootFrom.transform.position, default(Quaternion));
		bulletGo.AddComponent<GameBullet>();
		GameBullet bullet = bulletGo.GetComponent<GameBullet>();
		bullet.init(bean, this.go, shootFrom.transform.parent, shootFrom.transform.localPosition, theShootTarget.transform.parent, theShootTarget.transform.localPosition, damage, buff, delayTime, speedInc);
		// For skill 4683, records the bullet and the target's parent so update can draw the line.
		// update expects that parent to carry a GameActorRef.
		if (bean.id == 4683)
		{
			this.tufuBulletGo = bulletGo;
			this.tufuEnemyGo = theShootTarget.transform.parent.gameObject;
		}
		return bullet;
	}

	/// <summary>
	/// HURT has no hooks and no update branch. NONE is the state before createActor.
	/// </summary>
	public enum STATE
	{
		NONE,
		IDLE,
		ATTACK,
		RUN_TO_TARGET,
		HURT,
		DEAD,
		RUN_TO_NEW_ROUND,
		RUN_AWAY
	}

	public enum SUMMON_TYPE
	{
		NONE,
		SUMMON,
		SHADOW,
		/// <summary>
		/// MONSTER is another name for NONE.
		/// </summary>
		MONSTER = NONE
	}

	public enum TEAM
	{
		ROLE,
		MONSTER,
		/// <summary>
		/// PLAYER and MY are other names for ROLE.
		/// </summary>
		PLAYER = ROLE, MY = ROLE
	}

	/// <summary>
	/// REPEAT replays the whole attack skillPoint times. BIGGER plays once and is re-queued if its
	/// target is lost before the apply step.
	/// </summary>
	public enum COMBO_TYPE
	{
		REPEAT,
		BIGGER
	}

	/// <summary>
	/// Order matters: setSkillTarget treats values up to ALL_FRIENDS as friend types and values
	/// from ALL_ENEMIES up as enemy types.
	/// </summary>
	public enum TARGET_TYPE
	{
		SELF,
		OWNED_SUMMON,
		LOSS_HP_MAX_FRIEND,
		FAR_FRIEND,
		HP_LESS_FRIEND,
		NEAR_FRIEND,
		RANDOM_FRIEND,
		FRONT_FRIEND,
		ALL_FRIENDS,
		ALL_ENEMIES,
		FRONT_ENEMY,
		RANDOM_ENEMY,
		NEAR_ENEMY,
		HP_LESS_ENEMY,
		FAR_ENEMY
	}

	/// <summary>
	/// Snapshot of one candidate for the target sorts. nPosID indexes the filtered candidate list,
	/// not the game core's list.
	/// </summary>
	public class CampareParam
	{
		public int nPosID;
		public float fDis;
		public float zDiff;
		public float disToCamera;
		public int hpLeft;
		public int hpLoss;
		public Vector3 pos;

		public CampareParam(int posid, float dis, float disToCamera, int hpLeft, int hpLoss, Vector3 pos, float zDiff)
		{
			this.nPosID = posid;
			this.fDis = dis;
			this.disToCamera = disToCamera;
			this.hpLeft = hpLeft;
			this.hpLoss = hpLoss;
			this.pos = pos;
			this.zDiff = zDiff;
		}
	}
}

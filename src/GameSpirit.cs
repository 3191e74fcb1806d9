/*
 * Runs a summoned spirit that wanders behind its team's line, builds up a spirit value and spends
 * it on one element-specific effect. The constructor binds team, core and bean, and createActor
 * must run next to spawn the prefab, place and face it, and cache the animator that update and
 * applySpiritSkill use. Each frame, update picks a new wander target every half second and walks
 * toward it. addSpiritValue fills the meter, tickSpiritAI decides whether to cast, and
 * applySpiritSkill checks its guards, spends one unit and applies buffs or bullets to ally or
 * enemy lists taken from the game core.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GameSpirit : GameMonster
{
	/// <summary>
	/// Skill meter that addSpiritValue keeps between 0 and 3; each cast in applySpiritSkill costs
	/// exactly 1, so a meter of 3 allows three casts spaced by the cooldown.
	/// </summary>
	public float currentSpiritValue;
	/// <summary>
	/// Seconds since the last wander target was chosen; reset to 0 once it passes 0.5.
	/// </summary>
	private float _moveTick;
	/// <summary>
	/// Time.time of the last successful cast, checked against a 1.5 second cooldown; because it
	/// starts at 0, no cast succeeds before 1.5 seconds of game time.
	/// </summary>
	private float _lastSkillTime;
	/// <summary>
	/// Only wires dependencies and looks up the bean; no GameObject exists until createActor runs,
	/// so update returns early until then.
	/// </summary>
	public GameSpirit(GameMonster.TEAM team, GameCore gameCore, int spiritID)
	{
		this.team = team;
		this._gameCore = gameCore;
		this.gameEffect = new GameEffect(this);
		this.buffController = new BuffController(this);
		this.spiritBean = GameUser.inst.modelSpirit.getBeanSpirit(spiritID);
	}

	public void createActor()
	{
		// Each of the bean ids 870 to 874 selects one element prefab by name.
		if (this.spiritBean.id == 871)
		{
			this.go = AllPrefabs.inst.instantiateGameObject("monster_SpiritWater");
		}
		else if (this.spiritBean.id == 870)
		{
			this.go = AllPrefabs.inst.instantiateGameObject("monster_SpiritFire");
		}
		else if (this.spiritBean.id == 872)
		{
			this.go = AllPrefabs.inst.instantiateGameObject("monster_SpiritGrass");
		}
		else if (this.spiritBean.id == 873)
		{
			this.go = AllPrefabs.inst.instantiateGameObject("monster_SpiritLightning");
		}
		else if (this.spiritBean.id == 874)
		{
			this.go = AllPrefabs.inst.instantiateGameObject("monster_SpiritStone");
		}
		this.go.tag = "spirit";
		this.go.AddComponent<GameActorRef>();
		// GameActorData holds a back-reference from the GameObject to this spirit.
		this.go.AddComponent<GameActorData>();
		this.go.GetComponent<GameActorData>().gameSpirit = this;
		this._animator = this.go.GetComponent<Animator>();
		// The enemy spirit passes GameCamera.currentZ + 30 as the third argument instead of 0;
		// afterwards each side faces the other along the z axis.
		if (this.team == GameMonster.TEAM.MY)
		{
			this.go.transform.position = this.getTargetPosition2(0, 1, 0f);
		}
		else if (this.team == GameMonster.TEAM.MONSTER)
		{
			this.go.transform.position = this.getTargetPosition2(0, 1, GameCamera.currentZ + 30f);
		}
		if (this.team == GameMonster.TEAM.MY)
		{
			this.go.transform.LookAt(this.go.transform.position + Vector3.forward);
		}
		else if (this.team == GameMonster.TEAM.MONSTER)
		{
			this.go.transform.LookAt(this.go.transform.position + Vector3.back);
		}
		// In PvP the spirit starts with one charge, enough for a single cast once the cooldown
		// allows.
		if (this._gameCore.isPvp())
		{
			this.currentSpiritValue = 1f;
		}
		this._animator.SetLayerWeight(1, 0.1f);
	}

	private Vector3 _targetPos = Vector3.zero;
	public BeanSpirit spiritBean;

	public void update()
	{
		// No movement while a boss is arriving, before the actor exists, or while time is paused
		// with a zero deltaTime.
		if (this._gameCore.bossComing)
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
		this._moveTick += Time.deltaTime;
		// Every 0.5 seconds a new target is drawn: x within plus or minus 2, z 2 units behind minZ
		// for MY or 2 beyond maxZ otherwise, plus up to 2 units of jitter; with minZ 10 the MY
		// target z falls between 6 and 10.
		if (this._moveTick > 0.5f)
		{
			this._moveTick = 0f;
			if (this.team == GameMonster.TEAM.MY)
			{
				this._targetPos = new Vector3(UnityEngine.Random.Range(-2f, 2f), 0f, GameCamera.inst.minZ - 2f + UnityEngine.Random.Range(-2f, 2f));
			}
			else
			{
				this._targetPos = new Vector3(UnityEngine.Random.Range(-2f, 2f), 0f, GameCamera.inst.maxZ + 2f + UnityEngine.Random.Range(-2f, 2f));
			}
		}
		// Moves at 5 units per second until within 1 unit of the target, and sets the isMove
		// animation flag to match.
		if ((this._targetPos - this.go.transform.position).magnitude > 1f)
		{
			Vector3 direction = (this._targetPos - this.go.transform.position).normalized;
			Vector3 delta = 5f * direction * Time.deltaTime;
			this.moveMonster(delta);
			this._animator.SetBool("isMove", true);
		}
		else
		{
			this._animator.SetBool("isMove", false);
		}
	}

	/// <summary>
	/// Adding 1.5 to 2.5 gives 4, which is clamped to 3; negative results stop at 0.
	/// </summary>
	public void addSpiritValue(float value)
	{
		this.currentSpiritValue += value;
		this.currentSpiritValue = Mathf.Clamp(this.currentSpiritValue, 0f, 3f);
	}

	public void tickSpiritAI()
	{
		// Spirit 872 casts at once with two or more charges; with one charge it casts only if some
		// MONSTER-summon unit in the core's monster list is below half its max hp, for example 49
		// of 100. Every other spirit attempts a cast on each tick and leaves the decision to
		// applySpiritSkill's guards.
		if (this.spiritBean.id == 872)
		{
			if (this.currentSpiritValue >= 2f)
			{
				this.applySpiritSkill();
			}
			else if (this.currentSpiritValue >= 1f)
			{
				using (List<GameMonster>.Enumerator enumerator = this._gameCore.listMonster.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GameMonster gameMonster = enumerator.Current;
						if (gameMonster.summonType == GameMonster.SUMMON_TYPE.MONSTER && gameMonster.hp < gameMonster.hpMax * 0.5f)
						{
							this.applySpiritSkill();
							break;
						}
					}
				}
			}
		}
		else
		{
			this.applySpiritSkill();
		}
	}

	public void applySpiritSkill()
	{
		// Guards in order: enemy spirits wait during the block AI's wait time, nothing fires after
		// game over, and casts are at least 1.5 seconds apart, so a cast at 10.0 blocks the next
		// until Time.time reaches 11.5.
		if (this.team == GameMonster.TEAM.MONSTER && this._gameCore.blockAI.durningWaitTime())
		{
			return;
		}
		if (this._gameCore.isGameOver())
		{
			return;
		}
		if (Time.time - this._lastSkillTime < 1.5f)
		{
			return;
		}
		if (this.currentSpiritValue >= 1f)
		{
			// Only the player's spirit dispatches the ready event; the hint, the attack trigger
			// and the UI refresh run for either team, and the charge and cooldown are used up
			// before any effect is applied.
			if (this.team == GameMonster.TEAM.MY)
			{
				GameEventListener.inst.dispatchEvent(EventId.SPIRITBATTLE_READY, null);
			}
			UINormalBattleLeftTop.inst.showHint(this, null);
			this._animator.SetTrigger("attack");
			this.currentSpiritValue -= 1f;
			this._lastSkillTime = Time.time;
			UINormalBlockBottom.inst.updatePlayerSpirit();
			List<GameMonster> allies = null;
			List<GameMonster> enemies = null;
			// allies is this spirit's own side and enemies the opposing side; a team other than MY or
			// MONSTER leaves both null and the element branches below would fail on Count.
			if (this.team == GameMonster.TEAM.MY)
			{
				allies = this._gameCore.listRoles;
				enemies = this._gameCore.listMonster;
			}
			else if (this.team == GameMonster.TEAM.MONSTER)
			{
				allies = this._gameCore.listMonster;
				enemies = this._gameCore.listRoles;
			}
			// Id 870 gives each ally a 4 second ATTACK_INC buff whose impact list repeats the bean
			// value three times.
			if (this.spiritBean.id == 870)
			{
				for (int i = 0; i < allies.Count; i++)
				{
					GameMonster gameMonster = allies[i];
					GameBuff gameBuff = new GameBuff();
					gameBuff.buffType = BuffItem.BUFF_TYPE.ATTACK_INC;
					gameBuff.buffDuration = 4f;
					gameBuff.buffImpactList = new List<float>
					{
						this.spiritBean.value,
						this.spiritBean.value,
						this.spiritBean.value
					};
					gameMonster.buffController.addBuff(new List<GameBuff>
					{
						gameBuff
					});
				}
				this.gameEffect.createEffect("fx_n_Spirit_Fire", this, null);
			}
			else if (this.spiritBean.id == 871)
			{
				// Id 871 fires a bullet at each enemy with damage ceil(hpMax × bean value); with
				// hpMax 1001 and value 0.1 that is 100.1, dealt as 101.
				ConfigSkill configSkill = GamePropertyPool.inst.beanData.configSpellMap[5101];
				for (int i = 0; i < enemies.Count; i++)
				{
					GameMonster gameMonster = enemies[i];
					GameActorRef actorRef = this.go.GetComponent<GameActorRef>();
					DamageInfo damageInfo = new DamageInfo();
					damageInfo.a = this;
					damageInfo.b = gameMonster;
					damageInfo.configSkill = configSkill;
					damageInfo.damage = Mathf.CeilToInt(gameMonster.hpMax * this.spiritBean.value);
					damageInfo.elementRate = 1f;
					damageInfo.shootOnTarget = true;
					damageInfo.isCriticalHit = false;
					damageInfo.skillInfo = null;
					this.shootBulletToTarget(configSkill, actorRef.shootPoint, gameMonster.go.GetComponent<GameActorRef>().center, damageInfo, configSkill.getGameBuff(), 0f, 0f);
				}
				this.gameEffect.createEffect("fx_n_Spirit_Water", this, null);
			}
			else if (this.spiritBean.id == 872)
			{
				// Id 872 sends each ally a bullet that restores ceil(20% of hpMax) and carries a 4
				// second DMG_B_DEC buff of the bean value; hpMax 333 gives 66.6, restored as 67.
				ConfigSkill configSkill = GamePropertyPool.inst.beanData.configSpellMap[5107];
				for (int i = 0; i < allies.Count; i++)
				{
					GameMonster gameMonster = allies[i];
					GameActorRef actorRef = this.go.GetComponent<GameActorRef>();
					DamageInfo damageInfo = new DamageInfo();
					damageInfo.a = this;
					damageInfo.b = gameMonster;
					damageInfo.configSkill = configSkill;
					damageInfo.hpIncrease = Mathf.CeilToInt(gameMonster.hpMax * 0.2f);
					damageInfo.damage = 0;
					damageInfo.elementRate = 1f;
					damageInfo.shootOnTarget = true;
					damageInfo.isCriticalHit = false;
					GameBuff item = new GameBuff
					{
						buffType = BuffItem.BUFF_TYPE.DMG_B_DEC,
						buffDuration = 4f,
						buffImpactList = new List<float>
						{
							this.spiritBean.value,
							this.spiritBean.value,
							this.spiritBean.value
						}
					};
					List<GameBuff> buffList = new List<GameBuff>
					{
						item
					};
					// The heal and lightning bullets start from shootFrom, while the water branch
					// starts from shootPoint.
					this.shootBulletToTarget(configSkill, actorRef.shootFrom, gameMonster.go.GetComponent<GameActorRef>().center, damageInfo, buffList, 0f, 0f);
				}
				this.gameEffect.createEffect("fx_n_Spirit_Grass", this, null);
			}
			else if (this.spiritBean.id == 873)
			{
				// Id 873 sends each ally a bullet with no damage or heal whose only payload is a 3
				// second REMOVE_N_BUFF.
				ConfigSkill configSkill = GamePropertyPool.inst.beanData.configSpellMap[5102];
				for (int i = 0; i < allies.Count; i++)
				{
					GameMonster gameMonster = allies[i];
					GameActorRef actorRef = this.go.GetComponent<GameActorRef>();
					DamageInfo damageInfo = new DamageInfo();
					damageInfo.a = this;
					damageInfo.b = gameMonster;
					damageInfo.configSkill = configSkill;
					damageInfo.hpIncrease = 0;
					damageInfo.damage = 0;
					damageInfo.elementRate = 1f;
					damageInfo.shootOnTarget = true;
					damageInfo.isCriticalHit = false;
					GameBuff item = new GameBuff
					{
						buffType = BuffItem.BUFF_TYPE.REMOVE_N_BUFF,
						buffDuration = 3f
					};
					List<GameBuff> buffList = new List<GameBuff>
					{
						item
					};
					this.shootBulletToTarget(configSkill, actorRef.shootFrom, gameMonster.go.GetComponent<GameActorRef>().center, damageInfo, buffList, 0f, 0f);
				}
				this.gameEffect.createEffect("fx_n_Spirit_Lightning", this, null);
			}
			else if (this.spiritBean.id == 874)
			{
				// Id 874 adds buffs to each enemy directly, with no bullet: a 3 second
				// REMOVE_P_BUFF listed before a 4 second ATTACK_DEC of the bean value.
				for (int i = 0; i < enemies.Count; i++)
				{
					GameMonster gameMonster = enemies[i];
					GameBuff removeBuff = new GameBuff();
					removeBuff.buffType = BuffItem.BUFF_TYPE.REMOVE_P_BUFF;
					removeBuff.buffDuration = 3f;
					GameBuff attackDecBuff = new GameBuff
					{
						buffType = BuffItem.BUFF_TYPE.ATTACK_DEC,
						buffDuration = 4f,
						buffImpactList = new List<float>
						{
							this.spiritBean.value,
							this.spiritBean.value,
							this.spiritBean.value
						}
					};
					List<GameBuff> buffList = new List<GameBuff>
					{
						removeBuff,
						attackDecBuff
					};
					gameMonster.buffController.addBuff(buffList);
				}
				this.gameEffect.createEffect("fx_n_Spirit_Stone", this, null);
			}
		}
	}
}

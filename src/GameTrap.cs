/*
 * Runs a spawned skill area that gives its buffs to monsters whose position lies inside its
 * collider bounds. initTrap must be called first: it copies settings from the TrapAdjust component
 * and picks a lifetime, a move direction and a start point relative to the caster. Each Update
 * then moves the trap in one of three ways: in a straight line, on the caster, or circling the
 * nearest enemy as a storm. It gives a cloned buff to each fitting monster that enters, tracks
 * that clone in one dictionary per buff, and turns flagged particles toward the on-screen move
 * direction. toDead ends the trap, either despawning it directly or setting isDead so that
 * updateSoftDead can fade its renderers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameTrap : MonoBehaviour
{
	private GameEffect gameEffect;
	public GameTrap ()
	{
		gameEffect = new GameEffect (null);
	}
	void Awake ()
	{
		// isInTrap tests monsters against this collider's bounds, so the trap needs a child
		// component found under the name "collider".
		collider 				= Helper.findComponent<Collider> (gameObject, "collider");
	}

	List<GameBuff> 		_buffList;
	ConfigSkill 		_configSkill;
	GameMonster 		_monsterA;
	/// <summary>
	/// These map each monster to the clone it received: _record for buff 0, _record2 for buff 1,
	/// _record3 for buff 2. A monster already present in one of them is not given that buff again.
	/// </summary>
	Dictionary<GameMonster, GameBuff> 	_record				= new Dictionary<GameMonster, GameBuff> ();
	Dictionary<GameMonster, GameBuff> 	_record2			= new Dictionary<GameMonster, GameBuff> ();
	Dictionary<GameMonster, GameBuff> 	_record3			= new Dictionary<GameMonster, GameBuff> ();
	/// <summary>
	/// Grows by deltaTime in Update, and the trap dies once it passes totalAliveTime.
	/// </summary>
	float 	aliveTime;
	/// <summary>
	/// Set to the largest buffDuration, unless the skill's trapLiftTime is above 0, in which case
	/// that value replaces it.
	/// </summary>
	float 	totalAliveTime;
	Vector3 _moveDirection;
	TrapAdjust.SOFT_DEAD		particalSoftDead			= TrapAdjust.SOFT_DEAD.NONE;
	TrapAdjust.SOFT_DEAD		modelSoftDead				= TrapAdjust.SOFT_DEAD.NONE;
	bool 	ignoreGoOutsize;
	bool 	onlyTriggerOnce;
	bool 	hitOnceDead;
	bool 	isStorm; // 大风暴
	bool 	isStormWithMonster; // 跟随怪物的风暴
	bool 	forceRemoveWhenDead; // 死亡之后 强制去除 buff
	bool 	isFollow;
	Collider collider;

	/// <summary>
	/// One buffer shared by every trap, so GetParticles reads at most 1000 particles from each
	/// system.
	/// </summary>
	static ParticleSystem.Particle[] allParticle		= new ParticleSystem.Particle[1000];
	ParticleSystem[] rotaParticleList;
	Renderer[] softDeadRenderList;
	public bool isDead = false;
	/// <summary>
	/// A single timer shared by every renderer that flashes.
	/// </summary>
	float 	softDeadFlashing = 0;
	/// <summary>
	/// Update reads the fields set here, so this runs before the trap's first Update. If the caster
	/// is already dead, it returns with the lifetime still 0, and the next Update calls toDead.
	/// </summary>
	public void initTrap (List<GameBuff> buffList, ConfigSkill configSkill, GameMonster a, int effectIndex)
	{
		TrapAdjust trapAdjust 				= gameObject.GetComponent<TrapAdjust>();
		_buffList 						= buffList;
		_configSkill 					= configSkill;
		_monsterA						= a;
		if (_monsterA.isDead) {
			return;
		}

		// 将buff可能存在的最大持续时间 作为 trap的持续时间
		for (int i = 0; i < _buffList.Count; i++) {
			// With durations 2 and 5, the lifetime becomes 5.
			totalAliveTime = Mathf.Max (totalAliveTime, _buffList[i].buffDuration);
		}
		// Skill id 4502 makes a storm that roams alone. Otherwise, a caster flagged isStorm gets a
		// storm that carries the caster along with it.
		if (_configSkill.id == 4502) {
			isStorm 						= true;
			isStormWithMonster		= false;
		} else {
			if (_monsterA.isStorm) {
				isStorm 						= true;
				isStormWithMonster		= true;
			}
		}

		hitOnceDead 						= trapAdjust.hitOnceDead;
		onlyTriggerOnce 					= trapAdjust.onlyTriggerOnce;
		forceRemoveWhenDead 				= trapAdjust.forceRemoveBuffWhenDead;
		ignoreGoOutsize 					= trapAdjust.ignoreGoOutsize;
		isFollow							= trapAdjust.isFollow;
		rotaParticleList					= trapAdjust.rotaParticle;
		particalSoftDead 					= trapAdjust.particalSoftDead;
		modelSoftDead 						= trapAdjust.modelSoftDead;
		if (particalSoftDead != TrapAdjust.SOFT_DEAD.NONE || modelSoftDead != TrapAdjust.SOFT_DEAD.NONE) {
			softDeadRenderList 				= gameObject.GetComponentsInChildren<Renderer>();
		}

		if (trapAdjust.moveType == TrapAdjust.MOVE_TYPE.QUINOX) {
			// Dividing by a zero _attackTotalTimesDef yields infinity, which is reset to 0. With a
			// value of 2, totalTimes is 0.25: index 1 gives -0.25 and index 2 gives 0.5. Odd
			// indices therefore lean to one side and even indices to the other, with the spread
			// growing as the index rises.
			float totalTimes = 0.5f / _monsterA._attackTotalTimesDef;
			if (totalTimes == Mathf.Infinity) {
				totalTimes = 0.0f;
			}
			float number = totalTimes * effectIndex;
			number *= (effectIndex % 2 != 0 ? -1 : 1);
			_moveDirection 				= (_monsterA.go.transform.rotation * (Vector3.forward + Vector3.right * trapAdjust.dirDiff * number));
		} else if (trapAdjust.moveType == TrapAdjust.MOVE_TYPE.QUINOX2) {
			float totalTimes = 0.5f / _monsterA._attackTotalTimesDef;
			if (totalTimes == Mathf.Infinity) {
				totalTimes = 0.0f;
			}
			float number = 0.0f;
			// An odd index is rounded up to the next even number, so indices 1 and 2 pair up. With
			// a divisor of 2 they get -0.5 and 0.5, which become yaw offsets of dirDiff times that
			// many degrees.
			if (effectIndex % 2 == 1) {
				number = totalTimes * (effectIndex + 1);
			} else {
				number = totalTimes * effectIndex;
			}
			number *= (effectIndex % 2 != 0 ? -1 : 1);

			Quaternion rotation = _monsterA.go.transform.rotation;
			Vector3 euler = rotation.eulerAngles;
			euler.y += trapAdjust.dirDiff * number;
			rotation.eulerAngles = euler;
			_moveDirection = rotation * Vector3.forward;
		} else {
			// Any other move type adds a random sideways part between -dirDiff and dirDiff.
			_moveDirection 				= (_monsterA.go.transform.rotation * (Vector3.forward + Vector3.right * UnityEngine.Random.Range(-trapAdjust.dirDiff, trapAdjust.dirDiff)));
		}


		// Normalizing makes trapSpeed and startDis act as world units along this direction.
		_moveDirection.Normalize();
		if (trapAdjust.position == TrapAdjust.POSITION.shootPointA) {
			transform.position 			= _monsterA.go.GetComponent<GameActorRef> ().shootPoint.transform.position;
		} else if (trapAdjust.position == TrapAdjust.POSITION.centerA) {
			transform.position 			= _monsterA.go.GetComponent<GameActorRef> ().center.transform.position;
		}
		if (trapAdjust.startDis != 0) {
			// SET pushes the trap startDis units ahead. RANDOM_IN_STARTDIS places it a random
			// fraction of startDis away, in a random horizontal direction.
			if (trapAdjust.startPostionType == TrapAdjust.START_POSTION_TYPE.SET) {
				transform.position 		+= _moveDirection * trapAdjust.startDis;

			} else if (trapAdjust.startPostionType == TrapAdjust.START_POSTION_TYPE.RANDOM_IN_STARTDIS) {
				Quaternion rotation = new Quaternion();
				Vector3 euler = Vector3.zero;
				euler.y = UnityEngine.Random.Range(0.0f, 360.0f);
				rotation.eulerAngles = euler;
				transform.position 		+= ((rotation * _moveDirection) * trapAdjust.startDis) * UnityEngine.Random.Range(0.0f, 1.0f);
			}
		}
		if (trapAdjust.multiPointType != TrapAdjust.MULTI_POINT_TYPE.NONE) {
			// The base here is 1 rather than 0.5. For TYPE1 with a divisor of 4, index 3 becomes 4
			// × 0.25 = 1, then -1. TYPE2 instead swings within ±0.3 over time.
			float totalTimes = 1f / _monsterA._attackTotalTimesDef;
			if (totalTimes == Mathf.Infinity) {
				totalTimes = 0.0f;
			}
			float number = 0.0f;
			if (trapAdjust.multiPointType == TrapAdjust.MULTI_POINT_TYPE.TYPE1) {
				if (effectIndex % 2 == 1) {
					number = totalTimes * (effectIndex + 1);
				} else {
					number = totalTimes * effectIndex;
				}
				number *= (effectIndex % 2 != 0 ? -1 : 1);
			} else if (trapAdjust.multiPointType == TrapAdjust.MULTI_POINT_TYPE.TYPE2) {
				number = Mathf.Sin(Time.time * 10) * 0.3f;
			}
			Quaternion rotation = _monsterA.go.transform.rotation;
			// The offset scales with the caster's size and is applied along the caster's right
			// vector.
			number *= a.bean.sizeScale;
			Vector3 side = rotation * Vector3.right;
			transform.position		+= side * number;
		}

		if (_configSkill.trapLiftTime > 0) {
			totalAliveTime = _configSkill.trapLiftTime;
		}

		// The trap faces the caster's facing, even when _moveDirection is turned away from it.
		transform.rotation 				= _monsterA.go.transform.rotation;
	}

	void toDead () {
		// When a caster-carrying storm ends during a fight, the caster is sent to a point 1.5
		// units behind the nearest enemy if it is a ROLE, or in front of it if it is a MONSTER.
		if (isStormWithMonster) {
			GameMonster _targetRun = GameCore.inst.getNearFarMonster (_monsterA.team == GameMonster.TEAM.MONSTER ? GameMonster.TEAM.ROLE : GameMonster.TEAM.MONSTER, _monsterA.go.transform.position, true);
			if (_targetRun != null && GameCore.inst.isFighting) {
				_monsterA.runAwayHopeValue = 2;
				if (_monsterA.team == GameMonster.TEAM.ROLE) {
					_monsterA.runAwayMovePostion	= _targetRun.go.transform.position + (Vector3.back * 1.5f);
				} else {
					_monsterA.runAwayMovePostion	= _targetRun.go.transform.position + (Vector3.forward * 1.5f);
				}
			}
		}
		// 将通过当前Trap加的buff 通通去除
		if (forceRemoveWhenDead) {
			foreach (GameBuff b in _record.Values) {
				b.remove ();
			}
			foreach (GameBuff b in _record2.Values) {
				b.remove ();
			}
			foreach (GameBuff b in _record3.Values) {
				b.remove ();
			}
		}

		if (particalSoftDead == TrapAdjust.SOFT_DEAD.NONE && modelSoftDead == TrapAdjust.SOFT_DEAD.NONE) {
			PoolHandle.inst.Despawn (gameObject);
		} else {
			// With soft death, animators are frozen and isDead is set, so from then on Update only
			// runs updateSoftDead.
			Animator[] animators = gameObject.GetComponentsInChildren<Animator>();
			if (animators != null) {
				for (int i = 0; i < animators.Length; i++) {
    					animators[i].enabled = false;
				}
			}
			isDead = true;
			PoolHandle.inst.Despawn (gameObject, 1);
		}
	}

	/// <summary>
	/// Renderers with the two Toon shaders use modelSoftDead and all others use particalSoftDead.
	/// MOVE_DOWN sinks at 4 units per second. FLASH toggles visibility each time 0.05 s
	/// accumulates. COLOR lowers alpha by 1 per second, so full opacity is gone in about 1 s.
	/// </summary>
	public void updateSoftDead () {
		if (isDead && softDeadRenderList != null) {
			for (int i = 0; i < softDeadRenderList.Length; i++) {
				var child = softDeadRenderList[i];
				// Reading material gives the renderer its own instance, so the fade leaves shared
				// materials untouched.
				var mat = child.material;
				var type = particalSoftDead;
				if ("Toon/Basic" == child.material.shader.name || "Toon/BasicHighLight" == child.material.shader.name) {
					type = modelSoftDead;
				}
				if (type == TrapAdjust.SOFT_DEAD.MOVE_DOWN) {
					child.gameObject.transform.position += Vector3.down * Time.deltaTime * 4;
				} else if (type == TrapAdjust.SOFT_DEAD.FLASH) {
					softDeadFlashing += Time.deltaTime;
					if (softDeadFlashing > 0.05f) {
						child.enabled = !child.enabled;
						softDeadFlashing = 0;
					}
				} else if (type == TrapAdjust.SOFT_DEAD.COLOR) {
					if (mat.HasProperty("_Color")) {
						var c = mat.GetColor("_Color");
						c.a -= Time.deltaTime;
						mat.SetColor("_Color", c);
					}
					if (mat.HasProperty("_TintColor")) {
						var c = mat.GetColor("_TintColor");
						c.a -= Time.deltaTime;
						mat.SetColor("_TintColor", c);
					}
					child.material = mat;
				}
			}
		}
	}
	/// <summary>
	/// Moves in world space, then clamps the result through GameMonster.limitPos.
	/// </summary>
	public void moveMonster (Vector3 vMove) {
		gameObject.transform.Translate(vMove, Space.World);
		Vector3 vPos = gameObject.transform.position;
		vPos = GameMonster.limitPos (vPos);
		gameObject.transform.position = vPos;
	}
	void runToTarget (Vector3 pos) {
		// The caster-carrying storm moves at 3 units per second and the lone storm at 10. At a
		// deltaTime of 0.02, 10 gives a step of 0.2 units.
		float _moveSpeed 				= isStormWithMonster ? 3f : 10f;
		Vector3 move 					= (pos - gameObject.transform.position).normalized;
		Vector3 vMove 					= _moveSpeed * move * Time.deltaTime;
		moveMonster (vMove);
	}
	void Update () {
		// A zero deltaTime, such as while paused, freezes the trap completely, including its
		// soft-death fade.
		if (Time.deltaTime == 0) {
			return;
		}
		updateSoftDead ();
		if (isDead) {
			return;
		}
		if (_monsterA.isDead) {
			toDead ();
			return;
		}
		GameMonster target;
		Vector3 moveTarget;
		Vector3 tempDir;
		float speed, islecSpeed;
		Quaternion rota;
		if (isStorm) {
			if (isStormWithMonster) {
				// A caster-carrying storm ends as soon as its caster leaves the ATTACK state.
				if (_monsterA.getState () != GameMonster.STATE.ATTACK) {
					toDead ();
					return;
				}
			}
			target = GameCore.inst.getNearFarMonster (_monsterA.team == GameMonster.TEAM.MONSTER ? GameMonster.TEAM.ROLE : GameMonster.TEAM.MONSTER, _monsterA.go.transform.position, true);
			if (target != null) {
				moveTarget 						= target.go.transform.position;
				// The aim point circles the nearest enemy at radius 1.5, at Time.time × speed
				// degrees: 200°/s when carrying the caster and 400°/s otherwise. The trap only
				// chases that point while more than 0.5 units away.
				tempDir 						= Vector3.right * 1.5f;
				speed 							= isStormWithMonster ? 200 : 400;
				islecSpeed						= Time.time * speed;
				rota							= Quaternion.Euler(new Vector3(0.0f, islecSpeed, 0.0f));
				tempDir							= rota * tempDir;
				moveTarget                      += tempDir;
				if ((transform.position - moveTarget).magnitude > 0.5f) {
					runToTarget (moveTarget);
				}
			}

			if(isStormWithMonster)
			{
				// Setting the caster's position each frame makes it travel inside the storm.
				_monsterA.go.transform.position	= transform.position;
			}
		} else {
			if (isFollow) {
				transform.position 			= _monsterA.go.transform.position;
			} else {
				transform.position 			= transform.position + _moveDirection * _configSkill.trapSpeed * Time.deltaTime;
			}
		}

		// 生命时间
		aliveTime 								+= Time.deltaTime;

		// If the caster is on neither team, both lists stay empty and no buff triggers.
		List<GameMonster> myTeamList 			= new List<GameMonster> ();
		List<GameMonster> otherTeamList 		= new List<GameMonster> ();
		List<GameMonster> triggerList			= new List<GameMonster>();
		if (_monsterA.team == GameMonster.TEAM.ROLE) {
			myTeamList 							= GameCore.inst.listRoles;
			otherTeamList 						= GameCore.inst.listMonster;
		} else if (_monsterA.team == GameMonster.TEAM.MONSTER) {
			myTeamList 							= GameCore.inst.listMonster;
			otherTeamList 						= GameCore.inst.listRoles;
		}

		bool canDead = false;
		for (int i = 0; i < _buffList.Count; i++) {
			GameBuff b 							= _buffList[i];
			Dictionary<GameMonster, GameBuff> record = null;
			if (i == 0) {
				record 							= _record;
			} else if (i == 1) {
				record 							= _record2;
			} else if (i == 2) {
				record 							= _record3;
			}
			// 对应列表
			if (b.buffType == BuffItem.BUFF_TYPE.DMG || b.buffType == BuffItem.BUFF_TYPE.BEAT_BACK || b.buffType == BuffItem.BUFF_TYPE.SLOW ||
				b.buffType == BuffItem.BUFF_TYPE.STUN || b.buffType == BuffItem.BUFF_TYPE.GRAVITY || b.buffType == BuffItem.BUFF_TYPE.END_DMG  ||
				b.buffType == BuffItem.BUFF_TYPE.DEFENCE_DEC || b.buffType == BuffItem.BUFF_TYPE.FLY || b.buffType == BuffItem.BUFF_TYPE.ATTACK_DEC ||
				b.buffType == BuffItem.BUFF_TYPE.SP_KEEP_DEC || b.buffType == BuffItem.BUFF_TYPE.CRITICAL_DMG_DEC || b.buffType == BuffItem.BUFF_TYPE.CRITICAL_RATE_DEC
			) {
				// Harmful buff types target the other team and helpful ones target the caster's
				// team, iterating a copy of the list. A buff type in neither group reuses
				// triggerList from the previous buff, or the empty list if it comes first.
				triggerList 						= otherTeamList.GetRange(0, otherTeamList.Count);
			} else if (b.buffType == BuffItem.BUFF_TYPE.SHIELD || b.buffType == BuffItem.BUFF_TYPE.INVINCIBLE || b.buffType == BuffItem.BUFF_TYPE.DEFENCE ||
					   b.buffType == BuffItem.BUFF_TYPE.DODGE_INC || b.buffType == BuffItem.BUFF_TYPE.SP_INC || b.buffType == BuffItem.BUFF_TYPE.FAST ||
					   b.buffType == BuffItem.BUFF_TYPE.HP_KEEP_INC || b.buffType == BuffItem.BUFF_TYPE.ATTACK_INC || b.buffType == BuffItem.BUFF_TYPE.SUCK_BLOOD ||
					   b.buffType == BuffItem.BUFF_TYPE.THRON || b.buffType == BuffItem.BUFF_TYPE.CRITICAL_DMG_INC || b.buffType == BuffItem.BUFF_TYPE.CRITICAL_RATE_INC
					   ) {
				triggerList 						= myTeamList.GetRange(0, myTeamList.Count);
			}
			for (int j = 0; j < triggerList.Count; j++) {
				GameMonster gm 					= triggerList[j];
				// On entering, a monster gets its own clone, and canDead marks that a hit happened
				// this frame. On leaving, the clone is removed unless ignoreGoOutsize is set. The
				// monster is also forgotten unless onlyTriggerOnce is set, so with onlyTriggerOnce
				// each monster gets each buff at most once.
				if (isInTrap (gm) && !record.ContainsKey(gm)) {
					GameBuff tempbuff 		= b.clone ();
					gm.addBuff (new List<GameBuff> (){tempbuff});
					record[gm] 			= tempbuff;
					canDead 				= true;
				} else if (!isInTrap (gm) && record.ContainsKey(gm)) {
					if (!ignoreGoOutsize){
						record[gm].remove ();
					}
					if (!onlyTriggerOnce) {
						record.Remove (gm);
					}
				}
			}
		}

		// 旋转
		Vector3 ms						= transform.position + _moveDirection;
		// Both points are projected to the screen, and aff = 90° minus the screen angle. Moving
		// right on screen gives 90 and moving up gives 0. Each live particle of the listed systems
		// gets that rotation.
		Vector3 ss						= Camera.main.WorldToScreenPoint(ms);
		Vector3 ps						= Camera.main.WorldToScreenPoint(transform.position);
		ss.z 							= 0.0f;
		ps.z 							= 0.0f;
		Vector3 v 						= ss - ps;
		float angle 					= Mathf.Atan2 (v.y, v.x);
		float aff 						= (-angle + Mathf.PI / 2.0f) * 180 / Mathf.PI;
		for (int i = 0; i < rotaParticleList.Length; i++) {
			ParticleSystem p = rotaParticleList[i];
			if (p == null) {
				continue;
			}
			int partLenth = p.GetParticles(allParticle);
			for (int j = 0; j < partLenth; j++) {
				allParticle[j].rotation = aff;
			}
			p.SetParticles(allParticle, partLenth);
		}

		// 如果是一击后 立刻消失 则消失
		if (hitOnceDead) {
			// With hitOnceDead, the trap dies on the frame that it first applies any buff.
			if (canDead) {
				toDead ();
				return;
			}
		}

		// 生存时间结束
		if (aliveTime > totalAliveTime) {
			toDead ();
			return;
		}
	}

	bool isInTrap(GameMonster gm) {
		// Only the monster's pivot is tested, against the collider's axis-aligned bounds.
		return collider.bounds.Contains(gm.go.transform.position);
	}

}

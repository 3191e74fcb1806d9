using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A timed effect on a target monster b, usually caused by a. The factory or a prototype's clone
/// creates it, and start(target) must run before update because it sets b, the tick interval
/// applyTime and the tick count applyTimes. update advances on Time.deltaTime, can first wait out
/// waitTime, and calls apply once per interval until the ticks run out. It returns true when the
/// buff is finished. apply handles the periodic types here, and subclasses extend start and apply.
/// </summary>
public class GameBuff
{
	// data items.
	public BuffItem.BUFF_TYPE buffType;
	public float buffDuration;
	public List<float> buffImpactList;
	public SkillInfo skillInfo;

	// apply info.
	public GameMonster a;
	public Vector3 posA;
	public Vector3 posB;
	public GameMonster b;
	public float waitTime;
	public float applyTime;
	public float applyTimes;
	public bool markDead;

	// buff inner
	float _curTime;

	/// <summary>
	/// Picks the impact for the skill's level. For example, skillPoint 3 reads index 2, and a null
	/// skillInfo or skillPoint 0 reads index 0.
	/// </summary>
	public float buffImpact
	{
		get {
			int skillPoint = 0;

			if (skillInfo != null) {
				skillPoint = skillInfo.skillPoint;
			}
			if (skillPoint == 0)
			{
				skillPoint = 1;
			}

			return buffImpactList[skillPoint - 1];
		}
	}

	public bool isCanRemoveNegativeBuff()
	{
		if (buffType == BuffItem.BUFF_TYPE.STUN ||
		    buffType == BuffItem.BUFF_TYPE.SLOW ||
		    buffType == BuffItem.BUFF_TYPE.DEFENCE_DEC ||
		    buffType == BuffItem.BUFF_TYPE.END_DMG ||
		    buffType == BuffItem.BUFF_TYPE.ATTACK_DEC ||
		    buffType == BuffItem.BUFF_TYPE.SP_KEEP_DEC ||
			buffType == BuffItem.BUFF_TYPE.GRAVITY ||
		    buffType == BuffItem.BUFF_TYPE.CRITICAL_DMG_DEC ||
		    buffType == BuffItem.BUFF_TYPE.CRITICAL_RATE_DEC)
		{
			return true;
		}

		return false;
	}

	public bool isCanRemovePoistiveBuff()
	{
		if (buffType == BuffItem.BUFF_TYPE.DEFENCE ||
		    buffType == BuffItem.BUFF_TYPE.HP_KEEP_INC ||
		    buffType == BuffItem.BUFF_TYPE.DODGE_INC ||
		    buffType == BuffItem.BUFF_TYPE.FAST ||
		    buffType == BuffItem.BUFF_TYPE.SUCK_BLOOD ||
		    buffType == BuffItem.BUFF_TYPE.HIT_BACK ||
		    buffType == BuffItem.BUFF_TYPE.ATTACK_INC ||
		    buffType == BuffItem.BUFF_TYPE.TRANSFORM_DMG ||
		    buffType == BuffItem.BUFF_TYPE.INVINCIBLE ||
		    buffType == BuffItem.BUFF_TYPE.DMG_B_DEC ||
		    buffType == BuffItem.BUFF_TYPE.CANT_MOVE ||
		    buffType == BuffItem.BUFF_TYPE.CHANGE_NORMAL ||
		    buffType == BuffItem.BUFF_TYPE.THRON ||
		    buffType == BuffItem.BUFF_TYPE.HP_INC_BY_HIT ||
		    buffType == BuffItem.BUFF_TYPE.SHIELD ||
		    buffType == BuffItem.BUFF_TYPE.CRITICAL_DMG_INC ||
		    buffType == BuffItem.BUFF_TYPE.CRITICAL_RATE_INC)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The impact list is shared with the copy, while skillInfo is cloned. Timing fields are not
	/// copied, because start resets them.
	/// </summary>
	protected void fillBaseAttr(GameBuff buff)
	{
		buff.buffDuration = buffDuration;
		buff.buffImpactList = buffImpactList;
		buff.buffType = buffType;

		buff.a = a;
		buff.b = b;
		buff.posA = posA;
		buff.posB = posB;
		if (skillInfo != null) {
			buff.skillInfo = skillInfo.clone ();
		}
	}

	public virtual GameBuff clone()
	{
		GameBuff buff = new GameBuff();
		fillBaseAttr(buff);
		return buff;
	}
	
	public virtual void start(GameMonster gameMonster)
	{
		b = gameMonster;
		
		// HP_KEEP_INC ticks every 0.5s, 2×duration times. A 3s buff gives 6 ticks, each healing
		// 0.5×impact, so it heals impact per second over 3 seconds.
		if (buffType == BuffItem.BUFF_TYPE.HP_KEEP_INC)
		{
			applyTime = 0.5f;
			applyTimes = 2.0f * buffDuration;
		}
		else if (buffType == BuffItem.BUFF_TYPE.SKILL)
		{
			applyTime = buffDuration;
			applyTimes = 1.0f;
		}
		else if (buffType == BuffItem.BUFF_TYPE.SP_INC)
		{
			applyTime = buffDuration;
			applyTimes = 1.0f;
			gameMonster.addRage(buffImpact);
		}
		else if (buffType == BuffItem.BUFF_TYPE.CREATE_BLOCK) {

		}
		else if (buffType == BuffItem.BUFF_TYPE.SP_KEEP_DEC)
		{
			applyTime = 0.5f;
			applyTimes = 2.0f * buffDuration;
		}
		else if (buffType == BuffItem.BUFF_TYPE.MOVE_TO_RANDOM_ENEMY)
		{
			applyTime = 0.0f;
			applyTimes = 1.0f;
			GameCore core = GameCore.inst;
			// Picks a random monster from the opposing team.
			GameMonster aim = core.getRandomMonster(b.team == GameMonster.TEAM.MONSTER ? GameMonster.TEAM.PLAYER : GameMonster.TEAM.MONSTER);
			if (aim != null) {
				b.gameEffect.createEffect("buff_Summy", null, b);
				// Moves b buffImpact units from the target in a random horizontal direction,
				// clamped by limitPos.
				Quaternion rot = Quaternion.Euler(new Vector3(0, Random.Range(0, 360.0f), 0));
				Vector3 newPos = Vector3.forward * buffImpact;
				newPos = rot * newPos;
				b.go.transform.position = GameMonster.limitPos(aim.go.transform.position + newPos);
			}
		}
		else if (buffType == BuffItem.BUFF_TYPE.POS_RECORD) {
			applyTime = 0.0f;
			applyTimes = 1.0f;
			b.recordPos = b.go.transform.position;
		}
		else if (buffType == BuffItem.BUFF_TYPE.POS_BACK) {
			applyTime = 0.0f;
			applyTimes = 1.0f;
			// A zero vector means no position was recorded. The jump back only happens within 10
			// units.
			if (b.recordPos != Vector3.zero) {
				if ((b.recordPos - b.go.transform.position).magnitude < 10.0f) {
					b.go.transform.position = b.recordPos;
				}
			}
		}
		else
		{
			applyTime = buffDuration;
			applyTimes = 1.0f;
		}
	}

	public void remove() {
		if (b != null) {
			b.buffController.removeBuff(this);
		}
	}
	
	// return is completed.
	public bool update()
	{
		// A buff marked dead applies one last time and finishes at once.
		if (markDead) {
			apply();
			return true;
		}

		_curTime += Time.deltaTime;
		// A nonzero waitTime delays the first tick. Once it has passed, both it and the timer
		// reset, and normal ticking starts.
		if (_curTime > waitTime && waitTime != 0.0f) {
			_curTime = 0.0f; waitTime = 0.0f;
		}

		// An applyTime of 0 applies on the first frame with time elapsed.
		if (_curTime > applyTime && waitTime == 0.0f)
		{
			_curTime = 0.0f;
			// apply
			applyTimes -= 1.0f;
			apply();
			if (applyTimes <= 0.0f)
			{
				return true;
			}
		}
		return false;
	}

	protected virtual void apply()
	{
		if (buffType == BuffItem.BUFF_TYPE.END_DMG)
		{
			if (!a.isDead && !b.isDead)
			{
				// Damage from the skill formula between a and b, scaled by impact and rounded up.
				SkillInfo skillInfo = this.skillInfo;
				DamageInfo di = GameFormula.getDamage(a.go, b.go, skillInfo);
				di.damage = Mathf.CeilToInt(di.damage * buffImpact);
				di.gameBuff = this;
				b.handleDamageInfo (di);
				GameBullet.playHitedEffect(b, di, a.go.transform.position - b.go.transform.position);
			}
		}
		else if (buffType == BuffItem.BUFF_TYPE.HP_KEEP_INC)
		{
			if (!a.isDead && !b.isDead)
			{
				SkillInfo skillInfo = this.skillInfo;
				DamageInfo di = GameFormula.getDamage(a.go, b.go, skillInfo);
				di.hpIncrease = Mathf.CeilToInt(di.hpIncrease * buffImpact * 0.5f);
				di.gameBuff = this;
				b.handleDamageInfo (di);
				b.gameEffect.createEffect("fx_hit_Heal", null, b);
			}
		}
		else if (buffType == BuffItem.BUFF_TYPE.SP_KEEP_DEC && !b.isDead)
		{
			// Drains 0.5×impact rage each 0.5s tick, which is impact per second, never going below
			// 0.
			b.rage = b.rage - buffImpact * 0.5f;
			b.rage = Mathf.Max(b.rage, 0.0f);
		}
	}
}

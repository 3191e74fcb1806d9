using UnityEngine;

/// <summary>
/// Damage over time that ticks every 0.2s. Each tick deals 0.2×impact of the formula damage, so
/// impact per second.
/// </summary>
public class GameBuffDot : GameBuff
{
	public override void start(GameMonster gameMonster)
	{
		base.start(gameMonster);
		applyTime = 0.2f;
		// The tick count is truncated. For example, a 2.5s duration gives 12 ticks.
		applyTimes = (int)(5.0f * buffDuration);
	}
	
	public override GameBuff clone ()
	{
		GameBuff buff = new GameBuffDot ();
		fillBaseAttr(buff);
		return buff;
	}

	protected override void apply () {
		// The base type-based effect runs first, then the per-tick damage.
		base.apply();
		if (!a.isDead && !b.isDead)
		{
			SkillInfo skillInfo = this.skillInfo;
			DamageInfo di = GameFormula.getDamage(a.go, b.go, skillInfo);
			di.damage = Mathf.CeilToInt(di.damage * buffImpact * 0.2f);
			di.gameBuff = this;
			b.handleDamageInfo (di);
			GameBullet.playHitedEffect(b, di, a.go.transform.position - b.go.transform.position);
		}
	}
}

using UnityEngine;

/// <summary>
/// Shield sized from the caster's maximum HP. For example, 1000 HP at impact 0.15 gives 150.
/// </summary>
public class GameBuffShield : GameBuff
{
	public int shieldHP;

	public override void start(GameMonster gameMonster)
	{
		base.start(gameMonster);
		// Uses a, so a must be set before start.
		shieldHP = Mathf.CeilToInt(a.hpMax * buffImpact);
	}

	public override GameBuff clone ()
	{
		GameBuff buff = new GameBuffShield ();
		fillBaseAttr(buff);
		return buff;
	}
}

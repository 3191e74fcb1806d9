using UnityEngine;

/// <summary>
/// Shield that counts remaining charges. Impact is rounded up, so 2.5 gives 3.
/// </summary>
public class GameBuffShieldTimes : GameBuff
{
	public int timesLeft;
	
	public override void start(GameMonster gameMonster)
	{
		base.start(gameMonster);
		timesLeft = Mathf.CeilToInt(buffImpact);
	}
	
	public override GameBuff clone ()
	{
		GameBuff buff = new GameBuffShieldTimes ();
		fillBaseAttr(buff);
		return buff;
	}
}

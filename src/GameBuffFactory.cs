using UnityEngine;

/// <summary>
/// Builds a buff from config values, choosing the subclass by type. The caller must still set a, b
/// and skillInfo before start.
/// </summary>
public class GameBuffFactory
{
	public static GameBuff createGameBuff(BuffItem.BUFF_TYPE buffType, float buffDuration, string buffImpact)
	{
		// The impact string becomes one float per skill level.
		var buffImpactList = Helper.parseListFromString(buffImpact, 1.0f);

		GameBuff buff = null;
		if (buffType == BuffItem.BUFF_TYPE.CHANGE_NORMAL) {
			buff = new GameBuffChangeSkill();
		}
		else if (buffType == BuffItem.BUFF_TYPE.SHIELD) {
			buff = new GameBuffShield();
		}
		else if (buffType == BuffItem.BUFF_TYPE.SHIELD_TIMES) {
			buff = new GameBuffShieldTimes();
		}
		else if (buffType == BuffItem.BUFF_TYPE.DD_CHANGE_DIR)
		{
			// DD_CHANGE_DIR is built as a damage-over-time buff.
			buff = new GameBuffDot ();
		}
		else
		{
			buff = new GameBuff();
		}

		buff.buffType = buffType;
		buff.buffDuration = buffDuration;
		buff.buffImpactList = buffImpactList;

		return buff;
	}
}

/// <summary>
/// Summon kinds BlockAI looks for: a leader can only be a monster of the team itself, not a summon.
/// </summary>
public static class MONSTER_SUMMON_TYPE
{
	public const GameMonster.SUMMON_TYPE _LEADER = GameMonster.SUMMON_TYPE.NONE;
}

/// <summary>
/// Team types as the quests count battles: the same numbers as BeanBattleTeam.teamType.
/// </summary>
public enum BattleTeamType
{
	SCENARIO = BeanBattleTeam.TEAM_PVE,
	PVP = BeanBattleTeam.TEAM_PVP,
	RAID = BeanBattleTeam.TEAM_DUNGEON,
	TOUR = BeanBattleTeam.TEAM_EXPEDITION,
	TOWER = BeanBattleTeam.TEAM_TOWER
}

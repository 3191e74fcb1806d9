/// <summary>
/// The team numbers of ComResourceEntry.getBattleUITeam, named after the energy each one spends:
/// campaign energy, tower tickets, arena tickets and dungeon tickets.
/// </summary>
public static class BattleUITeam
{
	public const int RARE = BeanBattleTeam.TEAM_PVE;
	public const int NORMAL = BeanBattleTeam.TEAM_TOWER;
	public const int MASTER = BeanBattleTeam.TEAM_PVP;
	public const int SET = BeanBattleTeam.TEAM_DUNGEON;
}

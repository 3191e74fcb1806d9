/// <summary>
/// Battle kinds as the result screens compare them with BeanBattleTeam.teamType: 1 campaign,
/// 2 arena, 3 dungeon (the guild battle), 4 expedition, 5 tower.
/// </summary>
public static class MonsterConst
{
	public const int BATTLE_PVE = BeanBattleTeam.TEAM_PVE;
	public const int BATTLE_PVP = BeanBattleTeam.TEAM_PVP;
	public const int BATTLE_GUILD = BeanBattleTeam.TEAM_DUNGEON;
	public const int BATTLE_EXPEDITION = BeanBattleTeam.TEAM_EXPEDITION;
	public const int BATTLE_ENDLESSTOWER = BeanBattleTeam.TEAM_TOWER;
}

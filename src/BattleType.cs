/// <summary>
/// Battle kinds passed to GameData.createBattleStatus as the team type.
/// </summary>
public enum BattleType
{
	NORMAL_TOWER_ATTACK = BeanBattleTeam.TEAM_TOWER
}

/// <summary>
/// Item ids of the resources, the same numbers as IDToType.
/// </summary>
public enum ItemID
{
	ENERGY = IDToType.ID_ENERGY,
	GOLD = IDToType.ID_GOLD,
	USER_XP = IDToType.ID_PLAYERXP,
	EXP = IDToType.ID_MONSTERXP,
	TOWER_TICKET = IDToType.ID_TOWER_TICKET,
	PVP_TICKET = IDToType.ID_PVP_TICKET,
	HONOR = IDToType.ID_HONOR,
	GEM = IDToType.ID_GEMS,
	DIAMOND = IDToType.ID_GEMS,
	DUNGEON_ENERGY = IDToType.ID_DUNGEON_TICKET,
}

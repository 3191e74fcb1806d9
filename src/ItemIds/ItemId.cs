// In its own folder: the build matches file names case-insensitively, and ItemID.cs holds the ItemID enum.
public static class ItemId
{
	public const int GOLD = IDToType.ID_GOLD;
	public const int XP = IDToType.ID_PLAYERXP;
	public const int XP_MONSTER = IDToType.ID_MONSTERXP;
	public const int HONOR = IDToType.ID_HONOR;
}

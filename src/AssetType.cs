public static class AssetType
{
	/// <summary>The campaign team (GameData.TEAM_TYPE_CAMPAIGN).</summary>
	public const int BATTLE_PVE = 1;
}

/// <summary>
/// Five achievement identifiers held as const strings. Because they are const, each value is copied
/// into calling code when that code compiles.
/// </summary>
public static class GPGSIds
{
	public const string achievement_the_great_adventure = "ACHIEVEMENT_ID_THE_GREAT_ADVENTURE";
	public const string achievement_hero_recruiter = "ACHIEVEMENT_ID_HERO_RECRUITER";
	public const string achievement_the_real_challenge = "ACHIEVEMENT_ID_THE_REAL_CHALLENGE";
	public const string achievement_dark_leaders = "ACHIEVEMENT_ID_DARK_LEADERS";
	public const string achievement_dungeon_explorer = "ACHIEVEMENT_ID_DUNGEON_EXPLORER";
}

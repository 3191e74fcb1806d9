/// <summary>
/// Game event ids sent through GameEventListener (audio, tutorial and listeners receive them).
/// </summary>
public static class GameEvent
{
	public const int EQUIP_JEWEL = 101;
	public const int UPDATE_JEWEL = 102;
	public const int LEVEL_UP_MAX = 103;
	public const int FEED_FOOD_COMPLETED = 104;
	public const int RANK_UP = 105;
	public const int MONSTER_EVOLVE = 108;
	public const int TUTORIAL_EAT_TO_POWERUP = 109;
	public const int REWARD_COIN_SHOW_INBATTLE = 110;
	public const int UI_NORMAL_DUNGEON_OPENED = 112;
	public const int UI_NORMAL_EXPEDITION_OPENED = 113;
	public const int UI_NORMAL_INSTANCE_MAP_OPENED = 117;
	/// <summary>A tap on the tutorial layer, which closes the NPC dialogue.</summary>
	public const int ON_CLOSE_TUTORIAL_CLICK = 10001;
}

/// <summary>
/// Event ids the main tutorial scripts wait for, the same numbers the game code sends.
/// </summary>
public static class EventEx
{
	/// <summary>EventTriggerListener click, the param is the button's tutorial name.</summary>
	public const int EVENT_UI_UI_BUTTON_CLICKED = 100;
	public const int EVENT_DIALOG_HIDE = GameEvent.ON_CLOSE_TUTORIAL_CLICK;
	/// <summary>ViewMgr: a view finished opening, the param is its type name.</summary>
	public const int EVENT_UI_POP_DONE = 10002;
	public const int EVENT_BATTLE_AFTER_PREPARED = 10002;
	public const int EVENT_BATTLE_AFTER_COMBO = (int)EventTypeID.CLICK_COLOR_BLOCK;
	/// <summary>ComShopItem: the reward box of a purchase was confirmed, the param is the shop item id.</summary>
	public const int EVENT_UI_BOXREWARD_OK = 10007;
	/// <summary>ViewMgr: a Forward popup closed.</summary>
	public const int EVENT_UI_POP = 10013;
	/// <summary>GameCore: a won battle ended.</summary>
	public const int EVENT_END_BATTLE_BEGIN = 10016;
	public const int EVENT_TUTORIAL_1x1_BATTLE_2 = 10018;
	public const int EVENT_CAN_TRIGGER_DUNGEON = 10019;
}

/// <summary>
/// Event ids the mini tutorial scripts wait for, the same numbers the game code sends.
/// </summary>
public static class EventId
{
	public const int BTN_PRESSED = EventEx.EVENT_UI_UI_BUTTON_CLICKED;
	public const int OPEN_POPUP = EventEx.EVENT_UI_POP_DONE;
	public const int MAJOR_POPUP = EventEx.EVENT_UI_POP;
	public const int PLAYER_CLICK_FACESCRIPT_UI = GameEvent.ON_CLOSE_TUTORIAL_CLICK;
	public const int PLAYER_CLICK_ALLPOPUPOUT = GameEvent.ON_CLOSE_TUTORIAL_CLICK;
	/// <summary>UINormalBlockBottom: a block dropped into the bar.</summary>
	public const int MAJOR_DROP_BLOCK_COMPLETE = 10003;
	public const int PLAYER_BLOCKLIST_CONTROL = (int)EventTypeID.CLICK_COLOR_BLOCK;
	/// <summary>GameSpirit: the player's spirit is charged.</summary>
	public const int SPIRITBATTLE_READY = 10014;
	public const int FORCE_BLOCKSHOWEVENT = 10020;
}

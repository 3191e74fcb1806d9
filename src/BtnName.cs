/// <summary>
/// Tutorial names of the buttons (ComTutorialName keys) that the mini tutorials force and point at.
/// </summary>
public static class BtnName
{
	/// <summary>No forced button: forceButton(NONE) lifts the restriction.</summary>
	public const string NONE = null;

	/// <summary>
	/// Groups are by screen, and each constant is a ComTutorialName key; being const, each value is
	/// copied into every caller when that caller compiles.
	/// </summary>
	public static class MAINMENU
	{
		public const string MAIL = ComTutorialName.Name_main_menu_mail;
		public const string QUEST = ComTutorialName.Name_main_menu_quest;
		public const string SHOP = ComTutorialName.Name_main_menu_shop;
		public const string CHALLENGE = ComTutorialName.Name_main_menu_challenge;
		/// <summary>
		/// FARM, SOCIAL and FUSE map to label keys, unlike MAIL through CHALLENGE above.
		/// </summary>
		public const string FARM = ComTutorialName.Name_main_menu_farm_label;
		public const string SOCIAL = ComTutorialName.Name_main_menu_social_label;
		public const string FUSE = ComTutorialName.Name_main_menu_fuse_label;
		/// <summary>
		/// Maps to Name_ui_top_back, a key outside the main_menu family the rest of this group
		/// uses.
		/// </summary>
		public const string MONSTER_BACK = ComTutorialName.Name_ui_top_back;
	}

	public static class MAINSCENE
	{
		/// <summary>
		/// Maps to the main menu's monster key, though it is grouped under MAINSCENE.
		/// </summary>
		public const string BGBLOCKBOTTOM_1 = ComTutorialName.Name_main_menu_monster;
	}

	public static class BATTLE
	{
		public const string HOME = ComTutorialName.Name_battleResult_home;
	}

	public static class MAP
	{
		/// <summary>
		/// This group maps to Name_challenge_ keys, not to map keys.
		/// </summary>
		public const string PVP = ComTutorialName.Name_challenge_pvp;
		public const string TOWER = ComTutorialName.Name_challenge_tower;
	}

	public static class MONSTER
	{
		/// <summary>
		/// Same key as POWERUP.M_TYPID, so both name one tutorial target.
		/// </summary>
		public const string M_TYPID = ComTutorialName.Name_monster_list;
		/// <summary>
		/// Same key as DETAIL.BTN_DETAIL_BG, so forcing either one forces the same target.
		/// </summary>
		public const string BTN_DETAIL_BG = ComTutorialName.Name_ui_monsterCardInfo;
		public const string BTN_BATTLERESULT_MONSTER = ComTutorialName.Name_battleResult_monster;
	}

	public static class DETAIL
	{
		public const string BTN_DETAIL_BG = ComTutorialName.Name_ui_monsterCardInfo;
	}

	public static class MONSTERDETAIL
	{
		/// <summary>
		/// UPGRADE and EQUIP map to tab keys, while FEED and POWERUP do not.
		/// </summary>
		public const string MONSTERDETAILS_UPGRADE = ComTutorialName.Name_monsterDetails_tab_upgrade;
		public const string MONSTERDETAILS_EQUIP = ComTutorialName.Name_monsterDetails_tab_equip;
		public const string MONSTERDETAILS_FEED = ComTutorialName.Name_monsterDetails_feed;
		public const string MONSTERDETAILS_POWERUP = ComTutorialName.Name_monsterDetails_powerUp;
	}

	public static class EQUIPJEWEL
	{
		public const string jewellist_equip = ComTutorialName.Name_jewel_list_equip;
	}

	public static class FEED
	{
		public const string USE_FEED = ComTutorialName.Name_feed_slot;
	}

	public static class POWERUP
	{
		public const string M_TYPID = ComTutorialName.Name_monster_list;
		public const string POWERUP_CONFIRM = ComTutorialName.Name_monsterPowerup_confirm;
		/// <summary>
		/// Maps to Name_uiConfirm_yes, a key outside the monsterPowerup family.
		/// </summary>
		public const string DEFALUT = ComTutorialName.Name_uiConfirm_yes;
		public const string POWERUP_ANIM_OK = ComTutorialName.Name_ui_animPowerUpOK;
	}

	public static class QUEST
	{
		/// <summary>
		/// A tab key, like the MONSTERDETAIL tabs.
		/// </summary>
		public const string TAB_ACHIEVEMENT = ComTutorialName.Name_ui_quest_tab_achievement;
	}

	public static class SHOP
	{
		public const string ITEM = ComTutorialName.Name_shop_item;
	}

	public static class PREBATTLE
	{
		public const string SPIRIT = ComTutorialName.Name_preBattle_spirit;
	}

	public static class SPIRIT
	{
		/// <summary>
		/// Name_spirit_slot, which is a different key from PREBATTLE.SPIRIT's
		/// Name_preBattle_spirit.
		/// </summary>
		public const string LIST_ITEM = ComTutorialName.Name_spirit_slot;
	}
}

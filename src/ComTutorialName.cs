/*
 * Tags UI GameObjects with string keys while the tutorial is on, so tutorial steps can find them
 * later. setName attaches a ComTutorialName component or reuses an existing one, and stores the
 * key in uName. By default it also records the object in a static dictionary shared by the whole
 * game. getTarget reads that dictionary, and clearTarget or clearAllTarget remove entries. The
 * constants are the keys callers pass in, and some are prefixes that callers extend with an id.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


//  <summary>
//  UI名称
//  </summary>
public class ComTutorialName : MonoBehaviour
{

	#region 常量-游戏物体名称

	/// <summary>
	/// Name_uiConfirm_yes below holds this same string, so both constants address one map entry.
	/// The later setName call replaces the object registered by the earlier one.
	/// </summary>
	public const string Name_always_enable = "____al____";// 这里key代表 这个按钮一直启用

	public const string Name_battle_block = "_battle_block_";
	public const string Name_battle_block_bg = "_battle_block_bg_";
	public const string Name_battle_ui_sp_bg = "_battle_ui_sp_bg_";
	public const string Name_battle_ui_sp = "_battle_ui_sp_";

	public const string Name_main_menu_mail = "_main_menu_mail_";
	public const string Name_main_menu_monster = "_main_menu_monster_";
	public const string Name_main_menu_mission = "_main_menu_mission_";
	public const string Name_main_menu_mission_bg = "_main_menu_mission_bg";

	public const string Name_main_menu_farm_label = "_main_menu_farm_";
	public const string Name_main_menu_farm_collide = "_main_menu_farm_collide_";

	public const string Name_main_menu_social_label = "_main_menu_social_";
	public const string Name_main_menu_social_collide = "_main_menu_social_collide_";

	public const string Name_main_menu_fuse_label = "_main_menu_fuse_";
	public const string Name_main_menu_fuse_collide = "_main_menu_fuse_collide_";

	public const string Name_main_menu_quest = "_main_menu_quest_";
	public const string Name_main_menu_shop = "_main_menu_shop_";
	public const string Name_main_menu_dailyBonus = "_main_menu_dailyBonus_";
	public const string Name_main_menu_pve = "_main_menu_pve_";
	public const string Name_main_menu_challenge = "_main_menu_challenge_";

	public const string Name_ui_top_back = "_ui_monster_back";

	public const string Name_world_chapter = "_world_chapter_";
	public const string Name_mission_battle = "_mission_battle_";
	/// <summary>
	/// TutorialScript.checkMonsterTypeId looks for this prefix. The text after it must parse as a
	/// monster type id, and the key is rewritten to Name_monster_list_id plus the id of a matching
	/// owned monster.
	/// </summary>
	public const string Name_monster_list = "__m_t_y_p_i_d__";
	/// <summary>
	/// Callers join this prefix with a monster's own id, e.g. monster id 57 gives
	/// "_monster_list_id_57".
	/// </summary>
	public const string Name_monster_list_id = "_monster_list_id_";
	public const string Name_jewel_list_equip = "_jewel_list_equip";
	public const string Name_preBattle_leader = "_prebattle_leader_";
	public const string Name_preBattle_battle = "_prebattle_battle_";
	public const string Name_preBattle_spirit = "_prebattle_spirit_";
	public const string Name_battleResult_world = "_battleResult_world";
	public const string Name_battleResult_home = "_battleResult_home";
	public const string Name_battleResult_again = "_battleResult_again";
	public const string Name_battleResult_monster = "_battleResult_monster";
	public const string Name_battleResult_next = "_battleResult_next";
	public const string Name_monsterDetails_tab_info = "_monsterDetails_info";
	public const string Name_monsterDetails_feed = "_monsterDetails_feed";
	public const string Name_monsterDetails_tab_upgrade = "_monsterDetails_upgrade";
	public const string Name_monsterDetails_tab_equip = "_monsterDetails_equip";
	public const string Name_monsterDetails_powerUp = "_monsterDetails_powerUp";
	public const string Name_monsterPowerup_confirm = "_monsterPowerup_confirm_";
	public const string Name_uiConfirm_yes = "____al____";
	public const string Name_ui_monsterCardInfo = "_ui_monster_card_info_";
	public const string Name_ui_monsterCardUse = "_ui_monster_card_use_";
	public const string Name_ui_animPowerUpOK = "_ui_anim_powerup_ok_";
	public const string Name_ui_quest_tab_daily = "_ui_quest_tab_daily_";
	public const string Name_ui_quest_tab_achievement = "_ui_quest_tab_achievement_";
	public const string Name_farm_slot_button_start = "_ui_farm_start_";
	public const string Name_farm_slot_button_finish = "_ui_farm_finish_";
	public const string Name_feed_slot = "_ui_feed_use_";
	public const string Name_spirit_slot = "ui_spirit_slot_";
	public const string Name_challenge_pvp = "_ui_c_pvp";
	public const string Name_challenge_dungeon = "_ui_c_dungeon";
	public const string Name_challenge_tower = "_ui_c_tower";
	public const string Name_boxReward_confirm = "ui_boxreward_ok_";
	public const string Name_skip_tutoiral = "_sb_skip";

	public const string Name_shop_item = "_shop_item_";



	#endregion

	/// <summary>
	/// One static map serves all instances. Each key holds the last object registered under it.
	/// Entries leave only through clearTarget or clearAllTarget, not when the object is destroyed.
	/// </summary>
	private static Dictionary<string, GameObject> targetMap = new Dictionary<string, GameObject>();

	/// <summary>
	/// Only setName assigns this key, and it does so even when addToMap is false.
	/// </summary>
	public string uName
	{
		get;
		private set;
	}

	/// <summary>
	/// Does nothing unless the tutorial model exists and isOn is true, so outside the tutorial no
	/// component is added and no entry is recorded. An existing component is reused and its key is
	/// overwritten.
	/// </summary>
	public static void setName(GameObject target, string key, bool addToMap = true)
	{
		if (GameUser.inst.modelTutorial != null && GameUser.inst.modelTutorial.isOn)
		{
			var comName = target.GetComponent<ComTutorialName>();
			if (comName == null)
			{
				comName = target.AddComponent<ComTutorialName>();
			}
			comName.uName = key;
			// With addToMap false the object is only tagged, and getTarget cannot find it.
			if (addToMap)
			{
                targetMap[key] = target;
			}
		}
	}


	/// <summary>
	/// Returns null for an unknown key instead of throwing.
	/// </summary>
	public static GameObject getTarget(string key)
	{
		if (targetMap.ContainsKey(key) == true)
		{
			return targetMap[key];
		}
		return null;
	}


	public static void clearTarget(string key)
	{
		if (targetMap.ContainsKey(key) == true)
		{
			targetMap.Remove(key);
		}
	}

	public static void clearAllTarget()
	{
		targetMap.Clear();
	}

}

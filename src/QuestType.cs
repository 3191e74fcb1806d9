/// <summary>
/// Achievement counters, keyed by the achievement condition they feed (ConfigAchievement).
/// </summary>
public enum QuestType
{
	/// <summary>
	/// Each member's value is the ConfigAchievement condition constant itself. A cast to int
	/// therefore gives the condition id directly, with no lookup table.
	/// </summary>
	MONSTER_KILL_NORMAL = ConfigAchievement.CONDITION_KillMonstersInCampaignMode,
	MONSTER_KILL_BOSS = ConfigAchievement.CONDITION_KillBossMonstersInCampaignMode,
	BATTLE_GET_GOLD = ConfigAchievement.CONDITION_CollectGold,
	BATTLE_STORY = ConfigAchievement.CONDITION_FightInCampaign,
	BATTLE_RAID = ConfigAchievement.CONDITION_FightInDungeon,
	BATTLE_TOUR = ConfigAchievement.CONDITION_FightInExpedition,
	BATTLE_PVP = ConfigAchievement.CONDITION_FightInArena,
	BUY_MONSTER = ConfigAchievement.CONDITION_BuyAMonsterInShop,
	BUY_JEWEL = ConfigAchievement.CONDITION_BuyAJewelInShop,
	BATTLE_TOWER = ConfigAchievement.CONDITION_FightInTower,
	FEED_MONSTER = ConfigAchievement.CONDITION_FeedAMonster,
	MONSTER_POWER_UP = ConfigAchievement.CONDITION_PowerUpAMonster,
	JEWEL_COUNT = ConfigAchievement.CONDITION_GetAJewel,
	JEWEL_POWER_UP = ConfigAchievement.CONDITION_PowerUpAJewel,
	JEWEL_RANK_UP = ConfigAchievement.CONDITION_RankUpAJewel,
	/// <summary>
	/// MONSTER_COUNT feeds the X-star monster condition, not a plain monster total.
	/// </summary>
	MONSTER_COUNT = ConfigAchievement.CONDITION_GetAXStarMonster,
	MONSTER_POWER_MAX_COUNT = ConfigAchievement.CONDITION_PowerUpAxSMonsterToMax,
	MONSTER_LEVEL_MAX_COUNT = ConfigAchievement.CONDITION_ReachMaxLevelWithAXStarMonster,
	MONSTER_FUSION = ConfigAchievement.CONDITION_FuseToGetAXStarMonster,
	MONSTER_RANK_UP = ConfigAchievement.CONDITION_RankUpAXStarMonster,
	/// <summary>
	/// BATTLE_WIN feeds the campaign-stage-clear condition only.
	/// </summary>
	BATTLE_WIN = ConfigAchievement.CONDITION_ClearCampaignStage,
	/// <summary>
	/// Each right-hand side must be a compile-time integral constant for this enum to build.
	/// </summary>
	TREE_START = ConfigAchievement.CONDITION_GrowAFruitOnXTree,
}

/*
 * Turns PVP config into tiers, each with ordered levels that carry a score threshold and weekly
 * rewards, plus a reward list for each ranking position. initTier must run before the lookups.
 * getTier maps a score to the highest level reached, and getPosionReward maps a 1-based position
 * to its rewards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PB;

public class ConfigPVPTier {
	public int id;
	public List<PropertyItemBean> firstRewardList;
	public List<ConfigPVPTierLevel> levelList;

	/// <summary>
	/// levelList must be non-empty; its first level's score serves as the tier's entry score, which
	/// assumes the levels are in ascending score order.
	/// </summary>
	public int minScroe {
		get {
			return levelList[0].score;
		}
	}
}

public class ConfigPVPTierLevel {
	public ConfigPVPTier tierConfig;
	public int level;
	public int score;
	public List<PropertyItemBean> weekRewardList;
}

public class ConfigPVP {
	private PropertyPvpConfig _config;

	public List<ConfigPVPTier> tierList {
		get;
		private set;
	}
	public List<List<PropertyItemBean>> positionRewardList {
		get;
		private set;
	}

	public ConfigPVP(PropertyPvpConfig config) {
		_config = config;
	}

	public void initTier(List<PropertyPvpTier> tierConfigList, List<PropertyPvpPosition> positionConfigist) {
		tierList = new List<ConfigPVPTier>();
		for (int i = 0; i < tierConfigList.Count; ++i) {
			ConfigPVPTier tier = new ConfigPVPTier();
			tier.id = tierConfigList[i].tier;
			tierList.Add(tier);
			tier.firstRewardList = tierConfigList[i].propertyFirstRewardList;

			tier.levelList = new List<ConfigPVPTierLevel>();
			for (int j = 0;j < tierConfigList[i].propertyPvpTierLevelList.Count;++j) {
				PropertyPvpTierLevel configLevel = tierConfigList[i].propertyPvpTierLevelList[j];
				ConfigPVPTierLevel level = new ConfigPVPTierLevel();
				level.tierConfig = tier;
				level.level = configLevel.level;
				level.score = configLevel.score;
				level.weekRewardList = configLevel.propertyWeekRewardList;
				tier.levelList.Add(level);
			}
		}

		positionRewardList = new List<List<PropertyItemBean>>();
		for (int i = 0;i < positionConfigist.Count;++i) {
			positionRewardList.Add(positionConfigist[i].propertyRewardList);
		}
	}

	public List<PropertyItemBean> getFirstReachTierReward(int tier) {
		return tierList[tier].firstRewardList;
	}

	public ConfigPVPTierLevel getTier(int score) {
		// Scans tiers and levels from last to first, so both lists must be in ascending score
		// order. For example, a score of 1250 against levels at 1000 and 1200 returns the 1200
		// level. A score below every threshold gives null.
		for (int i = tierList.Count - 1;i >= 0;--i) {
			if (score >= tierList[i].minScroe) {
				for (int j = tierList[i].levelList.Count - 1;j >= 0;--j) {
					if (score >= tierList[i].levelList[j].score) {
						return tierList[i].levelList[j];
					}
				}
			}
		}
		return null;
	}

	public List<PropertyItemBean> getPosionReward(int position) {
		// Positions start at 1; a position beyond the list returns null.
		if (position <= positionRewardList.Count) {
			return positionRewardList[position-1];
		}
		return null;
	}
}

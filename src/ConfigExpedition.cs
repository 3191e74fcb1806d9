/*
 * Holds an expedition's fixed and random rewards per level, kept in two parallel lists indexed by
 * level minus one.
 */
using System.Collections.Generic;
using PB;

public class ConfigExpedition
{
	/// <summary>
	/// Each init overwrites this static with its config id, so it holds the id of the last
	/// expedition initialised.
	/// </summary>
	public static int ID_EXPEDITION;

	PropertyExpedition _config;
	List<List<PropertyItemBean>> _rewardList;
	List<List<PropertyItemRateBean>> _randomReward;

	public ConfigExpedition() { }

	public int id { get { return _config.id; } }
	public int getLevelCount { get { return _rewardList.Count; } }

	public void init(PropertyExpedition config)
	{
		_config = config;
		ID_EXPEDITION = config.id;

		_rewardList = new List<List<PropertyItemBean>>();
		_randomReward = new List<List<PropertyItemRateBean>>();
		for (int i = 0; i < config.propertyExpeditionLevelList.Count; i++)
		{
			PropertyExpeditionLevel levelConfig = config.propertyExpeditionLevelList[i];
			_rewardList.Add(levelConfig.propertyRewardList);
			_randomReward.Add(levelConfig.propertyRandomRewardList);
		}
	}

	/// <summary>
	/// Levels start at 1: level 1 reads index 0, and level 0 or a level above getLevelCount throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public List<PropertyItemBean> getReward(int level)
	{
		return _rewardList[level - 1];
	}

	public List<PropertyItemRateBean> getRandomReward(int level)
	{
		return _randomReward[level - 1];
	}

}

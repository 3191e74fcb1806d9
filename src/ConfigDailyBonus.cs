/*
 * Wraps daily bonus reward data. When an item's first reward is a drop box holding exactly one
 * reward, the id inside it is stored as monsterId, and rewardId prefers that id. ConfigDailyBonus
 * collects the items in the order they are added.
 */
using System.Collections.Generic;
using PB;

public class ConfigDailyBonusItem
{
	PropertyDailyBonus _property;

	public ConfigDailyBonusItem(PropertyDailyBonus property)
	{
		_property = property;

		// Needs at least one reward, and the dropBoxMap lookup throws if the box id is missing.
		if (IDToType.getType(rewardList[0].id) == TYPE.DROP_BOX)
		{
			PropertyDropBoxNormal drop = GamePropertyPool.inst.beanData.dropBoxMap[rewardList[0].id];
			if (drop.propertyRewardList.Count == 1)
			{
				monsterId = drop.propertyRewardList[0].id;
			}
		}
	}

	public int monsterId { get; private set; }

	public int id { get { return _property.id; } }
	public List<PropertyItemBean> rewardList { get { return _property.propertyRewardList; } }

	/// <summary>
	/// monsterId stays 0 unless the constructor set it, in which case the first reward's id is
	/// used.
	/// </summary>
	public int rewardId { get { return monsterId <= 0 ? rewardList[0].id : monsterId; } }

}

public class ConfigDailyBonus
{
	public const int MaxDay = 28;

    public ConfigDailyBonus()
	{
        items = new List<ConfigDailyBonusItem>();
    }

	public List<ConfigDailyBonusItem> items { get; private set; }

	public void addItem(ConfigDailyBonusItem item)
	{
		items.Add(item);
	}
}

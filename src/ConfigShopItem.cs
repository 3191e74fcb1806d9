/*
 * Describes one shop entry: its tab, icon, cost, rewards and star range. Items on the gems tab
 * also fetch their billing product by id at construction. The normal reward id and total count are
 * worked out on first request and then cached.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;

public class ConfigShopItem {

	public const int TAB_monster = 1;
	public const int TAB_jewel = 2;
	public const int TAB_gems = 3;
		
	public ConfigShopItem( int id, int tab, string iconName, PropertyItemBean cost, List<PropertyItemBean> reward
	                      , int starMin, int starMax, int starG)
	{
		this.id = id;
		this.tab = tab;
		this.iconName = iconName;
		this.cost = cost;
		this.reward = reward;
		this.starMin = starMin;
		this.starMax = starMax;
		this.starGuaranteed = starG;
		
		if ( tab == ConfigShopItem.TAB_gems )
		{
			this.billingProduct = GamePropertyPool.inst.beanData.getConfigBillingProduct( id );
		}
    }

    public int id { get; private set; }
    public int tab { get; private set; }
    public string iconName { get; private set; }
    public PropertyItemBean cost { get; private set; }
    public List<PropertyItemBean> reward { get; private set; }
    public ConfigBillingProduct billingProduct { get; private set; }
    public int starMin { get; private set; }
    public int starMax { get; private set; }

    public int starGuaranteed { get; private set; }

	public bool shouldWaitCallback()
	{
		for ( int i = 0; i < reward.Count; ++i )
		{
			// Any reward whose id is neither 1 nor 2 makes the purchase wait for a callback; an
			// empty reward list returns false.
			if ( ( reward[i].id != 1 && reward[i].id != 2 ) )
			{
				return true;
			}
		}
		return false;
	}

	private bool isInited;

	private int _normalRewardId;
	private int _normalRewardCount;
	public int getNormalRewardId()
	{
		initRewardInfo();
		return _normalRewardId;
	}
	
	public int getNormalRewardCount()
	{
		initRewardInfo();
		return _normalRewardCount;
	}
	
	private void initRewardInfo()
	{
		if( !isInited )
		{
			isInited = true;
			
			// Sums the counts of all resource rewards but keeps the id of the last one. For
			// example, resource rewards of 100 and 50 give a count of 150 under the second item's
			// id.
			for ( int i = 0; i < reward.Count; ++i )
			{
				if ( IDToType.isResource( reward[i].id ) )
				{
					_normalRewardId = reward[i].id;
					_normalRewardCount += reward[i].count;
				}
			}
		}
	}
}

using System.Collections.Generic;
using PB;
using VALRARIX;

/// <summary>
/// Builds on the client the replies that the server would send for rewards: items the client
/// grants without waiting, and the offline paths of the commands.
/// </summary>
public static class RpcOfflineUtil
{
	/// <summary>
	/// A ResponseReward holding one BeanReward with every configured item, as a success reply.
	/// </summary>
	public static RpcSuccessParam createServerReward(List<PropertyItemBean> items)
	{
		ResponseReward response	= new ResponseReward();
		BeanReward reward		= new BeanReward();
		if (items != null)
		{
			foreach (PropertyItemBean item in items)
			{
				addToReward(reward, item.id, item.count);
			}
		}
		response.rewards.Add(reward);
		return new RpcSuccessParam(RpcProxy.getBeanData(response), null);
	}

	/// <summary>
	/// Draws one entry, weighted by rate; a draw that lands on no entry gives an empty reward.
	/// </summary>
	public static BeanReward pickRandomReward(List<PropertyItemRateBean> items)
	{
		BeanReward reward = new BeanReward();
		if (items == null || items.Count == 0)
		{
			return reward;
		}
		int total = 0;
		foreach (PropertyItemRateBean item in items)
		{
			total += item.rate;
		}
		int roll = UnityEngine.Random.Range(0, System.Math.Max(total, 1));
		foreach (PropertyItemRateBean item in items)
		{
			if (roll < item.rate)
			{
				addToReward(reward, item.id, item.count);
				break;
			}
			roll -= item.rate;
		}
		return reward;
	}

	/// <summary>
	/// Draws one of the entries, each as likely.
	/// </summary>
	public static BeanReward pickRandomReward(List<PropertyItemBean> items)
	{
		BeanReward reward = new BeanReward();
		if (items != null && items.Count > 0)
		{
			PropertyItemBean item = items[UnityEngine.Random.Range(0, items.Count)];
			addToReward(reward, item.id, item.count);
		}
		return reward;
	}

	/// <summary>
	/// Monsters and jewels become one new entry per count; other items add to an entry of the
	/// same id, so a merged reward holds each id once.
	/// </summary>
	public static void addToReward(BeanReward reward, int id, int count)
	{
		if (IDToType.isMonster(id))
		{
			for (int i = 0; i < count; i++)
			{
				BeanMonsterReward monster = new BeanMonsterReward();
				monster.typeId	= id;
				monster.star	= GamePropertyPool.inst.beanData.configMonsterMap[id].tier;
				reward.monsterReward.Add(monster);
			}
		}
		else if (IDToType.isJewel(id))
		{
			for (int i = 0; i < count; i++)
			{
				VALRARIX.BeanJewel jewel = new VALRARIX.BeanJewel();
				jewel.id		= BeanJewel.getNextJewelId();
				jewel.typeId	= id;
				reward.jewelRewards.Add(jewel);
			}
		}
		else
		{
			foreach (BeanItem item in reward.rewards)
			{
				if (item.id == id)
				{
					item.number += count;
					return;
				}
			}
			BeanItem newItem	= new BeanItem();
			newItem.id			= id;
			newItem.number		= count;
			reward.rewards.Add(newItem);
		}
	}
}

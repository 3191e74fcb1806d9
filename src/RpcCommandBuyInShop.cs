/*
 * Buys a shop item by id through PurchaseItemInShop, or builds a matching reward response from the
 * shop config.
 */
using VALRARIX;

public class RpcCommandBuyInShop : RpcCommand
{
	private MessagePurchaseItem _message;
	private System.Action<RpcSuccessParam> _callback;

	public RpcCommandBuyInShop(int id, System.Action<RpcSuccessParam> callback)
	{
		_message = new MessagePurchaseItem();
		_message.itemId = id;
		_callback = callback;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessagePurchaseItem>(this, _message, RpcType.PurchaseItemInShop, RpcProxy.inst.getServerTimeMS(), true, _callback, null, false);
	}


	protected override void executeOffline()
	{
		ConfigShopItem config = null;
		// Scans every list in propertyShopItemMap for the id; break leaves only the inner loop, so
		// a matching id in a later list replaces an earlier match.
		foreach (var l in GamePropertyPool.inst.beanData.propertyShopItemMap.Values)
		{
			foreach (var i in l)
			{
				if (i.id == _message.itemId)
				{
					config = i;
					break;
				}
			}
		}

		ResponseReward reward = new ResponseReward();
		// Items that must wait get one random pick from the reward pool; others get a single
		// BeanReward holding every configured item, e.g. two config entries give two BeanItems.
		if (config.shouldWaitCallback())
		{
			BeanReward random = RpcOfflineUtil.pickRandomReward(config.reward);
			reward.rewards.Add(random);
		}
		else
		{
			reward.rewards.Add(new BeanReward());
			for (int i = 0; i < config.reward.Count; i++)
			{
				var item = new BeanItem();
				item.id = config.reward[i].id;
				item.number = config.reward[i].count;
				reward.rewards[0].rewards.Add(item);
			}
		}

		RpcSuccessParam param = new RpcSuccessParam(RpcProxy.getBeanData(reward), this);
		_callback(param);
	}
}

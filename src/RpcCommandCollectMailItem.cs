/*
 * Collects one mail's item by id through CollectMailItem, or builds the same kind of response
 * locally from the mailbox.
 */
using VALRARIX;

public class RpcCommandCollectMailItem : RpcCommand
{
	private MessageCollectMailItem			_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandCollectMailItem(int id, System.Action<RpcSuccessParam> onSuccess)
	{
		_message				= new MessageCollectMailItem();
		_message.id				= id;
		_onSuccess				= onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageCollectMailItem>(this, _message, RpcType.CollectMailItem, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}

	protected override void executeOffline()
	{
		ResponseCollectMailItem message = new ResponseCollectMailItem();
		var item = GameUser.inst.modelMailBox.getMailById(_message.id).item;
		var reward = new BeanReward();
		// The mail's item is added to a fresh BeanReward, and that single reward is the response's
		// only entry before it is encoded for the callback.
		RpcOfflineUtil.addToReward(reward, item.id, item.number);
		message.rewards.Add(reward);
		_onSuccess(new RpcSuccessParam(RpcProxy.getBeanData(message), this));
	}
}

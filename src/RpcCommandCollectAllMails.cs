/*
 * Collects several mails at once: the ids are copied into the message at construction, and
 * executeOffline builds the response from the local mailbox instead.
 */
using System.Collections.Generic;
using VALRARIX;

public class RpcCommandCollectAllMails : RpcCommand
{
	private MessageCollectAllMails			_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandCollectAllMails(IEnumerable<int> ids, System.Action<RpcSuccessParam> onSuccess)
	{
		_message				= new MessageCollectAllMails();
		_message.ids.AddRange(ids);
		_onSuccess				= onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<object>(this, _message, RpcType.CollectAllMails, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}

	protected override void executeOffline()
	{
		ResponseCollectAllMails list = new ResponseCollectAllMails();
		BeanReward reward = new BeanReward();
		// All mail items go into one BeanReward, e.g. ids 3 and 5 give a single reward with two
		// items.
		foreach (var id in _message.ids)
		{
			var mail = GameUser.inst.modelMailBox.getMailById(id);
			reward.rewards.Add(mail.item);
		}
		list.rewards.Add(reward);
		_onSuccess(new RpcSuccessParam(RpcProxy.getBeanData(list), this));
	}
}

using System.Collections.Generic;
using VALRARIX;

/// <summary>
/// Adds, deletes or sends a gift to friends (action is a FriendActionType value); the reply is a
/// ResponseActionOnFriends with the gift rewards.
/// </summary>
public class RpcCommandActionOnFriends : RpcCommand
{
	private MessageFriendAction		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandActionOnFriends(FriendItemType itemType, int action, List<string> userIds, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageFriendAction();
		_message.itemType	= (int)itemType;
		_message.action		= action;
		_message.userIds.AddRange(userIds);
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageFriendAction>(this, _message, RpcType.ActionOnFriends, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

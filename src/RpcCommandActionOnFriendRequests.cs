/*
 * Builds a MessageFriendAction once, in the constructor, then pushes it when the command runs
 * online. The call is stamped with server time, and the only callback is the success one.
 */
using System.Collections.Generic;
using VALRARIX;

/// <summary>
/// Accepts or deletes friend requests; the reply is a ResponseActionOnFriendRequests.
/// </summary>
public class RpcCommandActionOnFriendRequests : RpcCommand
{
	private MessageFriendAction		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandActionOnFriendRequests(FriendItemType itemType, FriendRequestActionType action, List<string> userIds, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageFriendAction();
		// Both enums are sent as their int values, so the server must use the same numbering.
		_message.itemType	= (int)itemType;
		_message.action		= (int)action;
		// List.AddRange throws on a null list, so callers must pass a list, even an empty one.
		_message.userIds.AddRange(userIds);
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		// The final false marks this as not a CanFail command, which is why no fail handler is
		// passed.
		RpcProxy.inst.push<MessageFriendAction>(this, _message, RpcType.ActionOnFriendRequests, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

using System.Collections.Generic;
using VALRARIX;

/// <summary>
/// Sends the network friends that went away and the new ones; the reply is a
/// ResponseLoadFriendsInfo.
/// </summary>
public class RpcCommandLoadFriendsInfo : RpcCommand
{
	private MessageLoadFriendsInfo		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandLoadFriendsInfo(int networkId, List<string> deletedSnUserIds, List<BeanFriendSocialInfo> newSocialInfos, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageLoadFriendsInfo();
		_message.networkId = networkId;
		_message.deletedSnUserIds.AddRange(deletedSnUserIds);
		_message.newSocialInfos.AddRange(newSocialInfos);
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageLoadFriendsInfo>(this, _message, RpcType.LoadFriendsInfo, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

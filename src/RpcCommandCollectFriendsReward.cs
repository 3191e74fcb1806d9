using VALRARIX;

/// <summary>
/// id1 holds the social network and id2 the friend count of the reward row.
/// </summary>
public class RpcCommandCollectFriendsReward : RpcCommand
{
	private MessageIntTwoId		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandCollectFriendsReward(int networkId, int friendsRequirement, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageIntTwoId();
		_message.id1	= networkId;
		_message.id2	= friendsRequirement;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.CollectFriendsReward, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

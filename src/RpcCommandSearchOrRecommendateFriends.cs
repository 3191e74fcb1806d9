using VALRARIX;

/// <summary>
/// Searches players by name, or asks for recommendations with an empty name.
/// </summary>
public class RpcCommandSearchOrRecommendateFriends : RpcCommand
{
	private MessageStringId		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandSearchOrRecommendateFriends(string name, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageStringId();
		_message.id = name;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageStringId>(this, _message, RpcType.SearchOrRecommendFriends, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

using VALRARIX;

/// <summary>
/// Links a sign-in network to the profile. It is a CanFail command, so a refusal reaches onFail
/// with its error code.
/// </summary>
public class RpcCommandLinkProfile : RpcCommand
{
	private MessageLinkProfile		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;
	private System.Action<int>				_onFail;

	public RpcCommandLinkProfile(string localToken, int networkId, string networkToken, System.Action<RpcSuccessParam> onSuccess, System.Action<int> onFail)
	{
		_message = new MessageLinkProfile();
		_message.localToken		= localToken;
		_message.networkId		= networkId;
		_message.networkToken	= networkToken;
		_onSuccess = onSuccess;
		_onFail = onFail;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageLinkProfile>(this, _message, RpcType.LinkProfile, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, _onFail, true);
	}
}

using VALRARIX;

/// <summary>
/// Moves the profile of a transfer token to this device. It is a CanFail command, so a wrong
/// token reaches onFail with its error code.
/// </summary>
public class RpcCommandTransferProfile : RpcCommand
{
	private MessageStringId		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;
	private System.Action<int>				_onFail;

	public RpcCommandTransferProfile(string transferToken, System.Action<RpcSuccessParam> onSuccess, System.Action<int> onFail)
	{
		_message = new MessageStringId();
		_message.id = transferToken;
		_onSuccess = onSuccess;
		_onFail = onFail;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageStringId>(this, _message, RpcType.TransferProfile, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, _onFail, true);
	}
}

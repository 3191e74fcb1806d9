/*
 * Wraps one boolean in a MessageRefreshSpecialShop and pushes it online. The success callback
 * receives the reply.
 */
using VALRARIX;

/// <summary>
/// The reply is a ResponseRefreshSpecialShop with the new slots.
/// </summary>
public class RpcCommandRefreshSpecialShop : RpcCommand
{
	private MessageRefreshSpecialShop		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandRefreshSpecialShop(bool useDiamond, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageRefreshSpecialShop();
		// This flag tells the server how the refresh is paid for: true means diamonds.
		_message.useDiamond = useDiamond;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageRefreshSpecialShop>(this, _message, RpcType.RefreshSpecialShop, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

/*
 * Sends the requested player name and passes the server's answer to onSuccess. There is no fail
 * callback, so the result comes back inside the reply.
 */
using VALRARIX;

/// <summary>
/// The reply is a ResponseSavePLayName with the result.
/// </summary>
public class RpcCommandSetPlayerName : RpcCommand
{
	private MessageStringId		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandSetPlayerName(string name, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageStringId();
		// The name goes in the id field of MessageStringId, the same message type the friend
		// search uses.
		_message.id = name;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageStringId>(this, _message, RpcType.SavePlayerName, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

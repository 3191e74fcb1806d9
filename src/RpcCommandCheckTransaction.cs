/*
 * Checks a transaction by id; the message is built inside executeOnline, so each execution sends a
 * fresh MessageCheckTransaction from the stored id.
 */
using VALRARIX;

public class RpcCommandCheckTransaction : RpcCommand
{
	private System.Action<RpcSuccessParam> _onSuccess;
	private string _transactionID;
	public RpcCommandCheckTransaction(string transactionID, System.Action<RpcSuccessParam> onSuccess)
	{
		_transactionID = transactionID;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		MessageCheckTransaction message = new MessageCheckTransaction();
		message.transactionId = _transactionID;
		RpcProxy.inst.push<MessageCheckTransaction>(this, message, RpcType.CheckTransaction, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

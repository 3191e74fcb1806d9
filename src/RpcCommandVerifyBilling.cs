using VALRARIX;

/// <summary>
/// Asks the server to verify a store purchase; the reply is a ResponseCheckTransaction whose
/// responseCode tells Biller whether to grant it. productId and transactionId stay on the
/// command so the reply handler can finish that purchase.
/// </summary>
public class RpcCommandVerifyBilling : RpcCommand
{
	private MessageVerifyBilling			_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public string productId		{ get { return _message.productId; } }
	public string transactionId	{ get { return _message.transactionId; } }

	public RpcCommandVerifyBilling(string productId, string billerCode, string transactionId, decimal localPrice,
		string localCurrency, string receipt, System.Action<RpcSuccessParam> onSuccess)
	{
		_message				= new MessageVerifyBilling();
		_message.productId		= productId;
		_message.billerCode		= billerCode;
		_message.transactionId	= transactionId;
		_message.localPrice		= (double)localPrice;
		_message.localCurrency	= localCurrency;
		_message.receipt		= receipt;
		_onSuccess				= onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageVerifyBilling>(this, _message, RpcType.VerifyBilling, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

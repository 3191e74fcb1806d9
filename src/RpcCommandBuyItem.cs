/*
 * Purchases an item by id, with buyTen set from isTenChain, at the current server time; the
 * callback gets the server's response and no local result is built.
 */
using VALRARIX;

public class RpcCommandBuyItem : RpcCommand
{
	private MessagePurchaseItem				_message;
	private System.Action<RpcSuccessParam>	_callback;

	public RpcCommandBuyItem(int id, bool isTenChain, System.Action<RpcSuccessParam> callback)
	{
		_message				= new MessagePurchaseItem();
		_message.itemId			= id;
		_message.buyTen			= isTenChain;
		_callback				= callback;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessagePurchaseItem>(this, _message, RpcType.PurchaseItem, RpcProxy.inst.getServerTimeMS(), true, _callback, null, false);
	}
}

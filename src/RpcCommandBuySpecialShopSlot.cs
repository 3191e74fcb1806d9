/*
 * Buys the given special-shop slot by id at the current server time, with no success or fail
 * callback.
 */
using VALRARIX;

public class RpcCommandBuySpecialShopSlot : RpcCommand
{
	private MessageIntId _message;

	public RpcCommandBuySpecialShopSlot(int slotId)
	{
		_message = new MessageIntId();
		_message.id = slotId;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntId>(this, _message, RpcType.PurchaseItemInSpecialShop, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

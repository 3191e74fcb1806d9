/*
 * Sends the slot id to the server as a MessageIntId when the command runs online.
 */
using VALRARIX;

/// <summary>
/// Opens one special shop slot.
/// </summary>
public class RpcCommandUnlockSpecialShopSlot : RpcCommand
{
	private MessageIntId		_message;

	public RpcCommandUnlockSpecialShopSlot(int slotId)
	{
		_message = new MessageIntId();
		_message.id = slotId;
	}

	protected override void executeOnline()
	{
		// Sent at once and stamped with the server clock. It passes no callbacks and is not
		// CanFail.
		RpcProxy.inst.push<MessageIntId>(this, _message, RpcType.UnlockSpecialShopSlot, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

/*
 * Builds the message in the constructor and sends it on executeOnline with no callbacks, so
 * callers get no reply here.
 */
using VALRARIX;

/// <summary>
/// Empties one jewel slot of a monster.
/// </summary>
public class RpcCommandJewelTakeOff : RpcCommand
{
	private MessageJewelMonsterSlot		_message;

	public RpcCommandJewelTakeOff(int slotId, int monsterId)
	{
		_message = new MessageJewelMonsterSlot();
		// jewelId is left unset; only the slot and the monster identify the jewel to remove.
		_message.slotId		= slotId;
		_message.monsterId	= monsterId;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageJewelMonsterSlot>(this, _message, RpcType.TakeOffJewel, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

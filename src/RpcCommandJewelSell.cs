using VALRARIX;

/// <summary>
/// Sends where the jewel was worn (slot and monster), or zeros for the backpack.
/// </summary>
public class RpcCommandJewelSell : RpcCommand
{
	private MessageJewelMonsterSlot		_message;

	public RpcCommandJewelSell(int jewelId, int slotId, int monsterId)
	{
		_message = new MessageJewelMonsterSlot();
		_message.jewelId	= jewelId;
		_message.slotId		= slotId;
		_message.monsterId	= monsterId;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageJewelMonsterSlot>(this, _message, RpcType.SellJewel, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

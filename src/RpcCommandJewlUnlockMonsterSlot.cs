using VALRARIX;

/// <summary>
/// Opens the extra jewel slot of a monster.
/// </summary>
public class RpcCommandJewlUnlockMonsterSlot : RpcCommand
{
	private MessageIntId		_message;

	public RpcCommandJewlUnlockMonsterSlot(int monsterId)
	{
		_message = new MessageIntId();
		_message.id = monsterId;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntId>(this, _message, RpcType.UnlockMonsterSlot, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

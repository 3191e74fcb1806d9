using VALRARIX;

/// <summary>
/// id1 holds the monster and id2 the skill slot.
/// </summary>
public class RpcCommandUpgradeSkill : RpcCommand
{
	private MessageIntTwoId		_message;

	public RpcCommandUpgradeSkill(int monsterId, int slot)
	{
		_message = new MessageIntTwoId();
		_message.id1	= monsterId;
		_message.id2	= slot;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.UpgradeSkill, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

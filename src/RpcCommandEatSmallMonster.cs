/*
 * Sends EatMonster with the monster id as id1 and the food id as id2, passing no callbacks.
 */
using VALRARIX;

public class RpcCommandEatSmallMonster : RpcCommand
{
	private MessageIntTwoId _message;

	public RpcCommandEatSmallMonster(int monsterId, int foodId)
	{
		_message		= new MessageIntTwoId();
		_message.id1	= monsterId;
		_message.id2	= foodId;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.EatMonster, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

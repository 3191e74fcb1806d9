/*
 * Sends PowerUpJewel with the jewel id as id1 and the food id as id2, passing no callbacks.
 */
using VALRARIX;

public class RpcCommandEatJewelToPowerUp : RpcCommand
{
	private MessageIntTwoId _message;

	public RpcCommandEatJewelToPowerUp(int jewelId, int foodId)
	{
		_message		= new MessageIntTwoId();
		_message.id1	= jewelId;
		_message.id2	= foodId;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.PowerUpJewel, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

/*
 * Feeds count of one food item to a monster: the monster id and a single BeanItem go in the
 * message, and no callbacks are passed.
 */
using VALRARIX;

public class RpcCommandEatFood : RpcCommand
{
	private MessageConsumeFoodItem _message;

	public RpcCommandEatFood(int monsterId, int foodId, int count)
	{
		_message			= new MessageConsumeFoodItem();
		_message.monsterId	= monsterId;
		BeanItem item		= new BeanItem();
		item.id				= foodId;
		item.number			= count;
		_message.items.Add(item);
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageConsumeFoodItem>(this, _message, RpcType.ConsumeFoodItem, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

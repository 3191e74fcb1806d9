/*
 * Asks the server to combine count of the item with the given id, sent as one BeanItem in a
 * MessageItemBean, with no callbacks.
 */
using VALRARIX;

public class RpcCommandCombine : RpcCommand
{
	private MessageItemBean				_message;

	public RpcCommandCombine(int id, int count)
	{
		_message						= new MessageItemBean();
		BeanItem item					= new BeanItem();
		item.id							= id;
		item.number						= count;
		_message.items.Add(item);
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageItemBean>(this, _message, RpcType.CombineItem, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

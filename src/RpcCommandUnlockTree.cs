/*
 * Queues an UnlockTree command through RpcProxy, carrying the tree id in a MessageIntId and
 * stamped with the current server time.
 */
using VALRARIX;

/// <summary>
/// Opens one tree of the farm.
/// </summary>
public class RpcCommandUnlockTree : RpcCommand
{
	private MessageIntId		_message;

	public RpcCommandUnlockTree(int treeId)
	{
		_message = new MessageIntId();
		_message.id = treeId;
	}

	protected override void executeOnline()
	{
		// Both callbacks are null, so nothing here reacts to the reply.
		RpcProxy.inst.push<MessageIntId>(this, _message, RpcType.UnlockTree, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

/*
 * Sends the quest id and tier to the server as a MessageQuest when the command runs online.
 */
using VALRARIX;

/// <summary>
/// Marks a quest started.
/// </summary>
public class RpcCommandStartQuest : RpcCommand
{
	private MessageQuest		_message;

	public RpcCommandStartQuest(int questId, int tier)
	{
		_message = new MessageQuest();
		_message.questId	= questId;
		_message.tier		= tier;
	}

	protected override void executeOnline()
	{
		// Sent at once and stamped with the current server time. It has no callbacks and is not
		// CanFail.
		RpcProxy.inst.push<MessageQuest>(this, _message, RpcType.StartQuest, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

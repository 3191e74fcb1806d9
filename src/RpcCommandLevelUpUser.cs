/*
 * Sends the reached player level in a MessageIntId once online, with no callbacks.
 */
using VALRARIX;

/// <summary>
/// Reports the player level reached.
/// </summary>
public class RpcCommandLevelUpUser : RpcCommand
{
	private MessageIntId		_message;

	public RpcCommandLevelUpUser(int level)
	{
		_message = new MessageIntId();
		// The generic id field carries the level, not an identifier.
		_message.id = level;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntId>(this, _message, RpcType.LevelUpUser, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

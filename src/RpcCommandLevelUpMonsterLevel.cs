using VALRARIX;

/// <summary>
/// id1 holds the monster and id2 the level it reached.
/// </summary>
public class RpcCommandLevelUpMonsterLevel : RpcCommand
{
	private MessageIntTwoId		_message;

	public RpcCommandLevelUpMonsterLevel(int monsterId, int level)
	{
		_message = new MessageIntTwoId();
		_message.id1	= monsterId;
		_message.id2	= level;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.LevelUpMonsterLevel, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

using VALRARIX;

/// <summary>
/// Ranks a monster up by one star.
/// </summary>
public class RpcCommandLevelUpMonsterStar : RpcCommand
{
	private MessageIntId		_message;

	public RpcCommandLevelUpMonsterStar(int monsterId)
	{
		_message = new MessageIntId();
		_message.id = monsterId;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntId>(this, _message, RpcType.LevelUpMonsterStar, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

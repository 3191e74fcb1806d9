using VALRARIX;

/// <summary>
/// id1 holds the dungeon and id2 its level.
/// </summary>
public class RpcCommandStartDungeonBattle : RpcCommand
{
	private MessageIntTwoId		_message;

	public RpcCommandStartDungeonBattle(int dungeonId, int level)
	{
		_message = new MessageIntTwoId();
		_message.id1	= dungeonId;
		_message.id2	= level;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.StartDungeonBattle, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

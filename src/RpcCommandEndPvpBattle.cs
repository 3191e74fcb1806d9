/*
 * Reports a PvP result against the opponent id with the win flag, at the current server time and
 * with no callbacks.
 */
using VALRARIX;

public class RpcCommandEndPvpBattle : RpcCommand
{
	private MessageEndPvpBattle _message;

	public RpcCommandEndPvpBattle(string opponent, bool win)
	{
		_message				= new MessageEndPvpBattle();
		_message.opponentId		= opponent;
		_message.win			= win;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageEndPvpBattle>(this, _message, RpcType.EndPvpBattle, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

/*
 * Reports a tower battle result with id, level, outcome and revives, with no callbacks.
 */
using VALRARIX;

public class RpcCommandEndTowerBattle : RpcCommand
{
	private MessageEndTowerBattle		_message;

	public RpcCommandEndTowerBattle(int id, int level, bool isWin, int reviveTime, bool isRepeat)
	{
		_message				= new MessageEndTowerBattle();
		_message.id				= id;
		_message.level			= level;
		_message.win			= isWin;
		// first is the inverse of isRepeat, so a repeat run is sent with first false.
		_message.first			= !isRepeat;
		_message.reviveTimes	= reviveTime;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageEndTowerBattle>(this, _message, RpcType.EndTowerBattle, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

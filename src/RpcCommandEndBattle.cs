/*
 * Reports a finished battle with map, mission, difficulty, stars, revive count and kill counts,
 * without callbacks.
 */
using VALRARIX;

public class RpcCommandEndBattle : RpcCommand
{
	private MessageEndBattle _message;

	public RpcCommandEndBattle(int mapId, int missionId, int difficult, int star, int reviveTime, int enemyKilled, int bossKilled)
	{
		_message				= new MessageEndBattle();
		_message.mapId			= mapId;
		_message.missionId		= missionId;
		_message.star			= star;
		_message.difficulty		= difficult;
		// payCount is always sent as zero; no constructor argument sets it.
		_message.payCount		= 0;
		_message.reviveTimes	= reviveTime;
		_message.monsterKilled	= enemyKilled;
		_message.bossKilled		= bossKilled;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageEndBattle>(this, _message, RpcType.EndBattle, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}

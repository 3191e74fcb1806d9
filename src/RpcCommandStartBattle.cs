using VALRARIX;

/// <summary>
/// The reply is a ResponseReward with the drops rolled for the battle.
/// </summary>
public class RpcCommandStartBattle : RpcCommand
{
	private MessageStartBattle		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandStartBattle(int mapId, int missionId, int difficulty, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageStartBattle();
		_message.mapId		= mapId;
		_message.missionId	= missionId;
		_message.difficulty	= difficulty;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageStartBattle>(this, _message, RpcType.StartBattle, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

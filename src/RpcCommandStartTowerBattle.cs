using VALRARIX;

/// <summary>
/// The reply is a ResponseReward with the drops rolled for the battle.
/// </summary>
public class RpcCommandStartTowerBattle : RpcCommand
{
	private MessageStartTowerBattle		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandStartTowerBattle(int towerId, int level, bool isRepeat, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageStartTowerBattle();
		_message.id		= towerId;
		_message.level	= level;
		_message.repeat	= isRepeat;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageStartTowerBattle>(this, _message, RpcType.StartTowerBattle, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

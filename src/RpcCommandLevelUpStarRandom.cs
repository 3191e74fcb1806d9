using VALRARIX;

/// <summary>
/// Fuses two monsters; the reply is a ResponseMonsterReward with the new monster.
/// </summary>
public class RpcCommandLevelUpStarRandom : RpcCommand
{
	private MessageIntTwoId		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandLevelUpStarRandom(int monsterId1, int monsterId2, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageIntTwoId();
		_message.id1	= monsterId1;
		_message.id2	= monsterId2;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.LevelUpStarRandom, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

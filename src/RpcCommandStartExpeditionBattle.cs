using VALRARIX;

/// <summary>
/// id1 holds the expedition and id2 the level; the reply is a ResponseStartBattle.
/// </summary>
public class RpcCommandStartExpeditionBattle : RpcCommand
{
	private MessageIntTwoId		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandStartExpeditionBattle(int level, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageIntTwoId();
		_message.id1	= ConfigExpedition.ID_EXPEDITION;
		_message.id2	= level;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.StartExpeditionBattle, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

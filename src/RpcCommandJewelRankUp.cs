using VALRARIX;

/// <summary>
/// id1 holds the jewel and id2 its current type; the reply names the new type.
/// </summary>
public class RpcCommandJewelRankUp : RpcCommand
{
	private MessageIntTwoId		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandJewelRankUp(int jewelId, int typeId, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageIntTwoId();
		_message.id1	= jewelId;
		_message.id2	= typeId;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntTwoId>(this, _message, RpcType.RankUpJewel, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

using VALRARIX;

/// <summary>
/// The reply is a ResponseNewStartPvpBattle with the opponent.
/// </summary>
public class RpcCommandStartPVPBattle : RpcCommand
{
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandStartPVPBattle(System.Action<RpcSuccessParam> onSuccess)
	{
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<object>(this, null, RpcType.NewStartPvpBattle, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}

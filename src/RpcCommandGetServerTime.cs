/// <summary>
/// Sends a GetServerTime request with no body, passing 0 as the time value and forwarding both
/// callbacks. It defines no offline override.
/// </summary>
public class RpcCommandGetServerTime : RpcCommand {
    private System.Action<RpcSuccessParam> _onSuccess;
    private System.Action<int> _onFail;
    public RpcCommandGetServerTime(System.Action<RpcSuccessParam> onSuccess, System.Action<int> onFail) {
        _onSuccess = onSuccess;
        _onFail = onFail;
    }
    protected override void executeOnline() {
        RpcProxy.inst.push<object>(this, null, VALRARIX.RpcType.GetServerTime, 0L, true, _onSuccess, _onFail, false);
    }
}

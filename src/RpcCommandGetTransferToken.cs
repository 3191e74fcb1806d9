/// <summary>
/// Sends the caller's local token in a GetTransferToken message, stamped with the current server
/// time, and routes the reply to the success callback. It gives no failure callback and no offline
/// override.
/// </summary>
public class RpcCommandGetTransferToken : RpcCommand {
    private System.Action<RpcSuccessParam> _onSuccess;
    private string _localToken;
    public RpcCommandGetTransferToken(string localToken, System.Action<RpcSuccessParam> onSuccess) {
        _localToken = localToken;
        _onSuccess = onSuccess;
    }
    protected override void executeOnline() {
        VALRARIX.MessageGetTransferToken message = new VALRARIX.MessageGetTransferToken();
        message.localToken = _localToken;
        RpcProxy.inst.push<VALRARIX.MessageGetTransferToken>(this, message, VALRARIX.RpcType.GetTransferToken, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
    }
}

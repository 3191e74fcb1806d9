/// <summary>
/// Requests the player's leaderboard rank as a batch-type-1 call with no message body. Offline, it
/// always reports rank 1.
/// </summary>
public class RpcCommandGetLeaderBoardPlayerRank : RpcCommand {
    private System.Action<RpcSuccessParam> _onSuccess;
    public RpcCommandGetLeaderBoardPlayerRank(System.Action<RpcSuccessParam> onSuccess) {
        batchType = 1;
        _onSuccess = onSuccess;
    }
    protected override void executeOnline() {
        RpcProxy.inst.push<object>(this, null, VALRARIX.RpcType.GetUserRank, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
    }
    protected override void executeOffline() {
        VALRARIX.ResponseInt response = new VALRARIX.ResponseInt();
        // intResult is unsigned, which is why the literal is 1u.
        response.intResult = 1u;
        _onSuccess.Invoke(new RpcSuccessParam(RpcProxy.getBeanData<VALRARIX.ResponseInt>(response), this));
    }
}

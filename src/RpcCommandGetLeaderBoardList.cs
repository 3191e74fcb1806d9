/// <summary>
/// Requests the leaderboard as a batch-type-1 call with no message body. Offline, it builds ten
/// test players in rank order and passes them to the success callback, which is invoked without a
/// null check.
/// </summary>
public class RpcCommandGetLeaderBoardList : RpcCommand {
    private System.Action<RpcSuccessParam> _onSuccess;
    public RpcCommandGetLeaderBoardList(System.Action<RpcSuccessParam> onSuccess) {
        batchType = 1;
        _onSuccess = onSuccess;
    }
    protected override void executeOnline() {
        RpcProxy.inst.push<object>(this, null, VALRARIX.RpcType.LoadLeaderBoard, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
    }
    protected override void executeOffline() {
        VALRARIX.ResponseLeaderBoard response = new VALRARIX.ResponseLeaderBoard();
        for (int i = 0; i < 10; i++) {
            VALRARIX.BeanLeaderBoardPlayer player = new VALRARIX.BeanLeaderBoardPlayer();
            player.uid = "testid" + i;
            player.playerName = "test" + i;
            // Score falls by 200 and xp rises by 100 per position: i = 0 gives score 2000 and xp
            // 100, and i = 9 gives score 200 and xp 1000.
            player.score = (10 - i) * 200;
            player.xp = 100 * (i + 1);
            response.players.Add(player);
        }
        _onSuccess.Invoke(new RpcSuccessParam(RpcProxy.getBeanData<VALRARIX.ResponseLeaderBoard>(response), this));
    }
}

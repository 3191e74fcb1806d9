/// <summary>
/// Requests another user's profile by string id as a batch-type-1 call. Offline, it echoes the
/// requested uid and builds a fixed profile of seven monsters and two battle teams, with no
/// spirits. It then passes the wrapped response to the success callback, which must be non-null
/// because it is invoked unchecked.
/// </summary>
public class RpcCommandGetUserInfo : RpcCommand {
    private VALRARIX.MessageStringId _message;
    private System.Action<RpcSuccessParam> _onSuccess;
    public RpcCommandGetUserInfo(string uid, System.Action<RpcSuccessParam> onSuccess) {
        batchType = 1;
        _message = new VALRARIX.MessageStringId();
        _message.id = uid;
        _onSuccess = onSuccess;
    }
    protected override void executeOnline() {
        RpcProxy.inst.push<VALRARIX.MessageStringId>(this, _message, VALRARIX.RpcType.GetUserInfo, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
    }
    protected override void executeOffline() {
        VALRARIX.ResponseUserInfo response = new VALRARIX.ResponseUserInfo();
        response.user = new VALRARIX.BeanUserInfo();
        response.user.uid = _message.id;
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3635, 0, 3, 1, 0, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3034, 0, 2, 1, 0, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3032, 0, 2, 1, 0, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3041, 0, 2, 1, 0, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3636, 0, 1, 40, 5, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3326, 0, 1, 40, 5, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3028, 0, 1, 40, 5, 0));
        // monsters[4] to [6] are the beans built from 3636, 3326 and 3028, the last three added
        // above. Both teams use them with the first as leader and differ only in teamType, 1
        // against 3, and spiritId, 873 against 872.
        VALRARIX.BeanTeam team = new VALRARIX.BeanTeam();
        team.teamType = 1;
        team.spiritId = 873;
        team.leaderId = response.user.monsters[4].id;
        team.monsters.Add(response.user.monsters[4].id);
        team.monsters.Add(response.user.monsters[5].id);
        team.monsters.Add(response.user.monsters[6].id);
        response.user.battleTeam.Add(team);
        team = new VALRARIX.BeanTeam();
        team.teamType = 3;
        team.spiritId = 872;
        team.leaderId = response.user.monsters[4].id;
        team.monsters.Add(response.user.monsters[4].id);
        team.monsters.Add(response.user.monsters[5].id);
        team.monsters.Add(response.user.monsters[6].id);
        response.user.battleTeam.Add(team);
        _onSuccess.Invoke(new RpcSuccessParam(RpcProxy.getBeanData<VALRARIX.ResponseUserInfo>(response), this));
    }
}

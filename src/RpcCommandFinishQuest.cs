/// <summary>
/// Asks the server to finish a quest. Online, it sends the quest id, tier and tier-reward flag with
/// the current server time. Offline, it adds the quest's configured reward, plus every tier reward
/// when the flag is set, into one reward bean, and passes that bean to the callback only if a
/// callback was given.
/// </summary>
public class RpcCommandFinishQuest : RpcCommand {
    private VALRARIX.MessageQuest _message;
    private System.Action<RpcSuccessParam> _callback;
    public RpcCommandFinishQuest(int id, int tierId, bool claimTierReward, System.Action<RpcSuccessParam> onSuccess) {
        _message = new VALRARIX.MessageQuest();
        _message.questId = id;
        _message.tier = tierId;
        _message.achivement = false;
        // The tier id stored above is not read offline. Tier rewards come from the quest config's
        // own tierConfig list.
        _message.claimTierReward = claimTierReward;
        _callback = onSuccess;
    }
    protected override void executeOnline() {
        RpcProxy.inst.push<VALRARIX.MessageQuest>(this, _message, VALRARIX.RpcType.FinishQuest, RpcProxy.inst.getServerTimeMS(), true, _callback, null, false);
    }
    protected override void executeOffline() {
        VALRARIX.ResponseReward response = new VALRARIX.ResponseReward();
        response.rewards.Add(new VALRARIX.BeanReward());
        // The dictionary indexer throws KeyNotFoundException for a quest id missing from
        // configQuestMap, so the offline path needs a configured quest.
        ConfigQuest config = GamePropertyPool.inst.beanData.configQuestMap[_message.questId];
        // All rewards go into the single BeanReward at index 0 rather than one bean per reward.
        RpcOfflineUtil.addToReward(response.rewards[0], config.reward.id, config.reward.count);
        if (_message.claimTierReward) {
            for (int i = 0; i < config.tierConfig.rewardList.Count; i++) {
                RpcOfflineUtil.addToReward(response.rewards[0], config.tierConfig.rewardList[i].id, config.tierConfig.rewardList[i].count);
            }
        }
        RpcSuccessParam param = new RpcSuccessParam(RpcProxy.getBeanData<VALRARIX.ResponseReward>(response), this);
        if (_callback != null) {
            _callback.Invoke(param);
        }
    }
}

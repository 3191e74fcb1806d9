/*
 * Ends the farm's current tree appointment with an empty-bodied request, or builds the tree's
 * random rewards locally.
 */
using System.Collections.Generic;
using VALRARIX;

public class RpcCommandEndTreeAppointment : RpcCommand
{
	private System.Action<RpcSuccessParam> _onSuccess;

	private int							_treeId;

	public RpcCommandEndTreeAppointment(System.Action<RpcSuccessParam> onSuccess) : base()
	{
		_onSuccess			= onSuccess;

		// Read once here, so the offline rewards follow the appointment that was current at
		// construction.
		_treeId = GameUser.inst.modelFarm.currentAppointment;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<object>(this, null, RpcType.EndTreeAppointment, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}

	protected override void executeOffline()
	{
		ResponseRewardList list = new ResponseRewardList();
		ConfigTree config = GamePropertyPool.inst.beanData.allConfigTreeMap[_treeId];
		// Draws with no items add nothing, so three draws with one empty give only two draws'
		// items.
		for (int i = 0; i < config.randomRewardCount; i++)
		{
			BeanReward reward = RpcOfflineUtil.pickRandomReward(config.randomReward);
			if (reward.rewards.Count > 0)
			{
				list.rewards.AddRange(reward.rewards);
			}
		}

		RpcSuccessParam param = new RpcSuccessParam(RpcProxy.getBeanData(list), this);
		_onSuccess(param);
	}
}

/*
 * Requests a speed-up of the farm's current tree appointment with no message body, passing the
 * given time where other commands pass server time; executeOffline builds the tree's random
 * rewards locally instead.
 */
using System.Collections.Generic;
using VALRARIX;

public class RpcCommandBoostTreeAppointment : RpcCommand
{
	private long						_time;
	private System.Action<RpcSuccessParam> _onSuccess;

	private int							_treeId;

	public RpcCommandBoostTreeAppointment(long time, System.Action<RpcSuccessParam> onSuccess) : base()
	{
		_time				= time;
		_onSuccess			= onSuccess;

		// The tree id is read once here, so executeOffline uses the appointment that was current
		// at construction even if it changes later.
		_treeId = GameUser.inst.modelFarm.currentAppointment;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<object>(this, null, RpcType.SpeedUpTreeAppointment, _time, true, _onSuccess, null, false);
	}

	protected override void executeOffline()
	{
		ResponseRewardList list = new ResponseRewardList();
		ConfigTree config = GamePropertyPool.inst.beanData.allConfigTreeMap[_treeId];
		// Draws that yield no items are skipped, so the list can hold fewer entries than
		// randomRewardCount.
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

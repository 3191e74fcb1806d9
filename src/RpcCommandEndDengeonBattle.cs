/*
 * Reports the end of a dungeon battle with level, outcome, revives and dead enemies, passing the
 * reply to the callback; executeOffline builds a comparable reward response from local data.
 */
using System.Collections.Generic;
using VALRARIX;

public class RpcCommandEndDengeonBattle : RpcCommand
{
	private MessageEndDungeonBattle			_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandEndDengeonBattle(int dungeonId, int level, bool isWin, int reviveTime, List<BeanDeadEnemy> enemies, System.Action<RpcSuccessParam> onSuccess)
	{
		_message			= new MessageEndDungeonBattle();
		_message.id			= dungeonId;
		_message.level		= level;
		_message.win		= isWin;
		_message.reviveTimes = reviveTime;
		// A null enemy list is allowed and leaves deadEnemy empty.
		if (enemies != null)
		{
			foreach (var e in enemies)
			{
				_message.deadEnemy.Add(e);
			}
		}
		_onSuccess			= onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageEndDungeonBattle>(this, _message, RpcType.EndDungeonBattle, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}

	protected override void executeOffline()
	{
		ResponseStartBattle reward	= new ResponseStartBattle();
		var status = GameData.getInst().battleStatus;
		
		// Dungeon 106 gets a fixed 10000 gold item; any other dungeon gets one random pick from
		// the battle status's dungeon reward list, with its items, monster and jewel rewards
		// copied in.
		if (_message.id == 106)
		{
			BeanItem gold = new BeanItem();
			gold.id = (int)ItemID.GOLD;
			gold.number = 10000;
			reward.rewards.Add(gold);
		}
		else
		{
			BeanReward rewardRandom		= RpcOfflineUtil.pickRandomReward(status.dungeonBean.randomRewardList);
			reward.rewards.AddRange(rewardRandom.rewards);
			reward.monsterReward.AddRange(rewardRandom.monsterReward);
			reward.jewelRewards.AddRange(rewardRandom.jewelRewards);
		}

		_onSuccess(new RpcSuccessParam(RpcProxy.getBeanData(reward), this));
	}
}

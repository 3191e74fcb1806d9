/*
 * Tracks which trees are unlocked and the single running tree appointment, with its finish time in
 * server milliseconds. The constructor rebuilds the finish time from the saved start time and the
 * tree's configured minutes. checkUnlockTree then adds any trees that now qualify and reports each
 * one with an RPC. startAppointment and endAppointment update local state and send the matching
 * RPC. endAppointment resets currentAppointment to zero right away, without waiting for onSuccess.
 */
using VALRARIX;
using PB;
using System.Collections.Generic;
using System;

public class ModelFarm {
	
	private long _finishTime;
	public ModelFarm(BeanUser user){

		this.unlockedTrees = new List<int>();
		foreach(int id in user.unlockTrees)
		{
			this.unlockedTrees.Add(id);
		}
		// Computed only here; checkUnlockTree reads this flag but never sets it.
		_allActived = unlockedTrees.Count >= GamePropertyPool.inst.beanData.allConfigTreeList.Count;
		currentAppointment = user.tree.typeId;
		// A type id of 0 or less means no appointment is running.
		if(currentAppointment > 0)
		{
			_finishTime = (long)user.tree.startTime + GamePropertyPool.inst.beanData.allConfigTreeMap[currentAppointment].minutes * 60 * 1000;
		}else
		{
			_finishTime = 0;
		}
		this.checkUnlockTree ();
	}

	public List<int> unlockedTrees{get; private set;}
	public int currentAppointment{get;private set;}

	private bool _allActived;
	public void checkUnlockTree()
	{
		if(!_allActived)
		{
			List<ConfigTree> list = GamePropertyPool.inst.beanData.allConfigTreeList;
			for(int i=0;i<list.Count;i++)
			{
				var tree = list[i];
				if(!unlockedTrees.Contains(tree.id) 
				   && tree.isUnlocked())
				{
					unlockedTrees.Add(tree.id);
					var rpc = new RpcCommandUnlockTree(tree.id);
					rpc.execute();
				}
			}
		}
	}


	public int getCurrentLeftSec()
	{
		if(currentAppointment > 0)
		{
			long nextSec = (_finishTime - RpcProxy.inst.getServerTimeMS()  )/ 1000;
			if(nextSec < 0)
			{
				nextSec = 0;
			}
			// Clamped so that a finished appointment reports 0 rather than a negative number.
			return (int)(UnityEngine.Mathf.FloorToInt ((float)nextSec));
		}
		return 0;
	}

	public void startAppointment(int id)
	{
		currentAppointment = id;
		long time = RpcProxy.inst.getServerTimeMS ();
		_finishTime = time + GamePropertyPool.inst.beanData.allConfigTreeMap[currentAppointment].minutes * 60 * 1000;
		// Sends the same time that was used for the local finish time, so both stay in step.
		RpcCommandStartTreeAppointment rpc = new RpcCommandStartTreeAppointment (id, time);
		rpc.execute ();

		GameUser.inst.modelQuest.onStartTree (id);

		TutorialScript.trySkipMiniTutorial (2);
	}

	public int getSkipCost()
	{
		float sec = _finishTime - RpcProxy.inst.getServerTimeMS();
		if(sec > 0)
		{
			// One unit for each started 30 minutes left. For example, 45 minutes is 2700000 ms,
			// which divides to 1.5 and rounds up to 2.
			return UnityEngine.Mathf.CeilToInt(sec / 30f / 60 / 1000);
		}else
		{
			return 0;
		}
	}

	public void endAppointment(bool useDiamond, Action<RpcSuccessParam> onSuccess)
	{
		if(useDiamond)
		{
			//boost first
			var boostCost = getSkipCost();
			if(boostCost > 0)
			{
				// The cost is charged before the boost RPC and uses the time remaining at this
				// moment.
				GameUser.inst.property.sub(19, boostCost, ItemPurpose.FARM_SKIP);
			}
			var rpc = new RpcCommandBoostTreeAppointment(RpcProxy.inst.getServerTimeMS(), onSuccess);
			rpc.execute();
		}else
		{
			var rpc = new RpcCommandEndTreeAppointment(onSuccess);
			rpc.execute();
		}
		currentAppointment = 0;
	}
}
public class PropertyTreeReward
{
	public int count;
	public int tierMin;
	public int tierMax;
}

public class ConfigTree
{
	private PropertyTree _property;
	public ConfigTree(PropertyTree property)
	{
		this._property = property;
	}

	public int id
	{
		get{
			return _property.id;
		}
	}
	public int unlockMapId
	{
		get{
			return _property.mapId;
		}
	}
	public int unlockMapDifficult
	{
		get{
			return _property.mapDifficult;
		}
	}

	public int unlockUserLevel{
		get{
			return 1;
		}
	}

	public int minutes{
		get{
			return _property.minutes;
		}
	}

	public List<PropertyItemBean> fixedReward 
	{
		get{
			return _property.propertyRewardList;
		}
	}

	public List<PropertyItemRateBean> randomReward
	{
		get{
			return _property.propertyRandomRewardList;
		}
	}

	public int randomRewardCount
	{
		get{
			return _property.randomRewardCount;
		}
	}

	/// <summary>
	/// Returns true once the player's level is at least this tree's unlockMapId value.
	/// </summary>
	public bool isUnlocked()
	{
		if(GameUser.inst.property.level < unlockMapId)
		{
			return false;
		}
		return true;
	}
}

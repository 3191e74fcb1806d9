/*
 * Regenerates energy over server time, one unit per generateMS, up to capacity. Rewards can push
 * the count higher, up to capacityAll. update must be called periodically to credit the units that
 * have elapsed. subEnergy restarts the countdown when energy drops below full.
 */
using VALRARIX;
using PB;
using System;
using UnityEngine;

public class ModelEnergy {

	private long _lastGenerateTime;
	public ModelEnergy(PropertyItemBean bean, ulong lastGenerateTime)
	{
		energyBean = bean;
		// The input is in seconds; it is stored in milliseconds so it can be compared with
		// getServerTimeMS.
		this._lastGenerateTime = ((long)lastGenerateTime) * 1000;
		this.updateCapacity ();
	}
	//count of energy to be generate
	public int capacity{get;private set;}
	//per energy generate ms
	public int generateMS{get;private set;}
	PropertyItemBean energyBean;


	public int capacityAll{get;private set;}

	void updateCapacity()
	{	
		PropertyTicket tcket = GamePropertyPool.inst.beanData.propertyTicketMap[energyBean.id];
		capacity = tcket.capcity;
		capacityAll = tcket.maxCapacity;
		generateMS = tcket.generateMinutes * 60 * 1000;
	}

	public void update()
	{
		if(energyBean.count < capacity)
		{
			int energyCount = Mathf.FloorToInt((float)(RpcProxy.inst.getServerTimeMS() - _lastGenerateTime) / (float)generateMS);
			if(energyCount > 0)
			{
				energyCount = Math.Min(energyCount, capacity - energyBean.count);
				energyBean.count += energyCount;
				// Advances only by whole units and keeps partial progress. With generateMS 300000
				// and 700000 ms elapsed, two units are added and 100000 ms carry over.
				_lastGenerateTime = _lastGenerateTime + energyCount * generateMS;
			}
		}
	}

	public int getNextSec()
	{

		if(!isFull())
		{
			long nextGenerateTimeMS = _lastGenerateTime + generateMS;
			long serverTimeMS = RpcProxy.inst.getServerTimeMS();
			long leftMS = nextGenerateTimeMS-serverTimeMS;
			long nextSec = leftMS / 1000;
			return (int)(Mathf.FloorToInt ((float)nextSec));
		}
		return 0;
	}

	public bool isFull()
	{
		return energyBean.count >= capacity;
	}


	/**
	 * energy could be over capcity
	 * but must <= maxEnergy
	 */ 
	public int addEnergy(int count)
	{
		this.energyBean.count = Mathf.Min (energyBean.count + count, capacityAll);
		return this.energyBean.count;
	}

	public void refill()
	{
		// Energy already above capacity is not lowered.
		if(energyBean.count < capacity)
		{
			energyBean.count = capacity;		
		}
	}

	public int subEnergy(int count)
	{
		bool full = isFull ();
		this.energyBean.count -= count;
		//strat new count down time
		if(full && !isFull())
		{
			this._lastGenerateTime = RpcProxy.inst.getServerTimeMS ();
		}
		return this.energyBean.count;
	}

	public int  count
	{
		get{
			return energyBean.count;
		}
	}
}

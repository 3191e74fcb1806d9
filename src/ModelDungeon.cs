/*
 * Builds one BeanDungeon for each configured dungeon and merges in the user's saved play count and
 * best level, matched by id. Whether a dungeon is open, and both countdowns, come from comparing
 * the server date's day of week with the config's openDayList. No open state is stored, so the
 * results follow server time. Entry needs the player's level to reach unlockLevel, and onWin
 * updates plays and best level locally.
 */
using System;
using System.Collections.Generic;
using VALRARIX;
using UnityEngine;

public class ModelDungeon {

	private Dictionary<int, BeanDungeon> _beanDungeonMap;
	public ModelDungeon(BeanUser beanUser)
	{
		_beanDungeonMap = new Dictionary<int, BeanDungeon>();
		var configList = GamePropertyPool.inst.beanData.configDungeonList;
		for(int i=0;i<configList.Count;i++)
		{
			// A dungeon with no saved entry starts at zero plays and level zero.
			int count = 0;
			int level = 0;
			for(int j=0;j<beanUser.dungeons.Count;j++)
			{
				if(beanUser.dungeons[j].id == configList[i].id)
				{
					count = beanUser.dungeons[j].count;
					level = beanUser.dungeons[j].level;
					break;
				}
			}
			var bean = new BeanDungeon(configList[i], count, level);
			_beanDungeonMap[bean.configDungeon.id] = bean;
		}
	}

	public BeanDungeon getBeanDungeon(int id)
	{
		// The Dictionary indexer throws KeyNotFoundException for an id that is not in the config
		// list.
		return _beanDungeonMap[id];
	}

	public List<BeanDungeon> getOpenDungeons()
	{
		var list = new List<BeanDungeon>();
		foreach(var addOn in _beanDungeonMap.Values)
		{
			if(addOn.isOpen())
			{
				list.Add(addOn);
			}
		}
		return list;
	}
}
public class BeanDungeon
{
	public BeanDungeon(ConfigDungeon configDengeon, int playCount, int currentLevel)
	{
		this.configDungeon = configDengeon;
		this.playCount = playCount;
		this.levelReached = currentLevel;
	}

	public int playCount{ get ; private set ;}
	public int levelReached{get; private set;}
	public ConfigDungeon configDungeon{get; private set;}

	public bool canEnter()
	{

		if(GameUser.inst.property.level >= configDungeon.unlockLevel)
		{
			return true;
		}else
		{
			return false;
		}
	}

	public int getEnterChance()
	{
		// With enterLimit 3 and two plays this gives 1; the result is not clamped at zero.
		return configDungeon.enterLimit - playCount;
	}

	public bool isOpen()
	{
		List<int> openDayList = configDungeon.openDayList;
		DateTime dateTime = RpcProxy.inst.getServerDate ();
		int dayinWeek = UtilDateTime.dayWeek (dateTime);
		if(openDayList.IndexOf(dayinWeek) >= 0)
		{
			return true;
		}else
		{
			return false;
		}
	}

	public void onWin(int level)
	{
		playCount ++;
		if (level > levelReached)
		{
			levelReached = level;
		}
	}


	/// <summary>
	/// Counts today plus each following day that is also the next entry in openDayList, then
	/// subtracts the seconds already gone today. With open days [1,2,3] and today being day 2 at
	/// 10:00, day 3 follows, so two days count. Day 1 does not follow day 3, which gives 2*86400 -
	/// 36000 = 136800.
	/// </summary>
	public int leftSecToClose()
	{
		if(isOpen())
		{
			List<int> openDayList = configDungeon.openDayList;
			// Seven or more open days are treated as never closing.
			if(openDayList.Count >= 7)
			{
				return int.MaxValue;
			}
			
			DateTime dateTime = RpcProxy.inst.getServerDate ();
			//secin this day
			int secInToday = dateTime.Hour * 3600 + dateTime.Minute * 60 + dateTime.Second;
			int dayInWeek = UtilDateTime.dayWeek (dateTime);
			
			int leftDay = 1;
			int index = openDayList.IndexOf(dayInWeek);
			for(int i =1; i < openDayList.Count;i++)
			{
				int nextIndex = (index + 1) % openDayList.Count;
				int nextDayInWeek = openDayList[nextIndex];
				index = nextIndex;
				// Day numbers run from 1 to 7 and wrap back to 1.
				dayInWeek ++;
				if(dayInWeek >= 8)
				{
					dayInWeek = 1;
				}
				if(nextDayInWeek == dayInWeek)
				{
					leftDay ++;
				}else
				{
					break;
				}
			}
			
			int totalSec =  leftDay * OneDayMS;
			int secToClose = totalSec - secInToday;
			return secToClose;
		}else{
			return 0;
		}
	}

	/// <summary>
	/// Holds 86400, the seconds in a day, so both countdowns are in seconds.
	/// </summary>
	const int OneDayMS = 24 * 3600;
	/// <summary>
	/// Steps forward one day at a time, up to seven days, until it reaches a day in openDayList,
	/// then subtracts the seconds elapsed today. With open days [5] and today being day 3 at 10:00,
	/// day 5 is reached after two steps, giving 136800.
	/// </summary>
	public int getSecToOpen()
	{
		if(!isOpen())
		{
			List<int> openDayList = configDungeon.openDayList;
			if(openDayList.Count >= 7)
			{
				return 0;
			}

			DateTime dateTime = RpcProxy.inst.getServerDate ();
			//secin this day
			int secInToday = dateTime.Hour * 3600 + dateTime.Minute * 60 + dateTime.Second;

			int dayInWeek = UtilDateTime.dayWeek (dateTime);
			
			int leftDay = 0;
			for(int i =0; i<7;i++)
			{
				dayInWeek ++;
				leftDay++;
				if(dayInWeek >= 8 )
				{
					dayInWeek = 1;
				}
				
				if(openDayList.IndexOf(dayInWeek) >= 0)
				{
					break;
				}
			}

			int totalSec = leftDay * OneDayMS;
			int secToOpen = totalSec - secInToday;
			return secToOpen;
		}
		return 0;
	}
}

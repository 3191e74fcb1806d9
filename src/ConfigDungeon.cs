/*
 * Describes one dungeon: its type, unlock level, entry limit, open days and levels. Most values
 * are read straight from the wrapped property, so init must run before those getters are used.
 * init also parses the comma-separated open days into integers, and isRewardByEnemyKill returns
 * true for gold and food dungeons.
 */
using System;
using System.Collections.Generic;
using PB;

public class ConfigDungeon
{
	public const string TYPE_NORMAL = "normal";
	public const string TYPE_JEWEL = "jewel";
	public const string TYPE_GOLD = "gold";
	public const string TYPE_FOOD = "food";
	
	PropertyDungeon _propertyDungeon;

	public ConfigDungeon()
	{
		levels = new List<ConfigDungeonLevel>();
	}

	public int id { get { return _propertyDungeon.id; } }
	public string type { get { return _propertyDungeon.type; } }
	public int unlockLevel { get { return _propertyDungeon.UnlockLevel; } }
	public string openDay { get { return _propertyDungeon.OpenDay; } }
	public List<int> openDayList { get; private set; }
	public int enterLimit { get { return _propertyDungeon.Limit; } }

	public List<ConfigDungeonLevel> levels { get; private set; }

	public void init(PropertyDungeon property)
	{
		_propertyDungeon = property;

		openDayList = new List<int>();
		// "1,3,5" becomes [1, 3, 5]; an empty or non-numeric piece makes Convert.ToInt32 throw
		// FormatException.
		string[] strArr = openDay.Split(','); //这里是逗号分隔符
		foreach (string s in strArr)
		{
			openDayList.Add(Convert.ToInt32(s)); //将string转为int
		}
	}

	public void addLevel(ConfigDungeonLevel level)
	{
		levels.Add(level);
	}

	public bool isRewardByEnemyKill()
	{
		return type == TYPE_GOLD || type == TYPE_FOOD;
	}

}

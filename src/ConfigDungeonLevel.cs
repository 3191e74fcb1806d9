/*
 * Links one dungeon level to its reward data and enemy waves. init stores the parent dungeon and
 * the level data and, for normal dungeons only, lists the distinct random reward ids. initWave
 * attaches mission waves, and createEnemyWave turns the current wave list into enemy monsters.
 */
using System.Collections.Generic;
using PB;

public class ConfigDungeonLevel
{
	PropertyDungeonLevel _propertyLevel;

	public ConfigDungeonLevel()
	{

	}

	public int dungeonId { get { return _configDungeon.id; } }
	public int level { get { return _propertyLevel.Level; } }

	private ConfigDungeon _configDungeon;
	public ConfigDungeon configDungeon { get { return _configDungeon; } }

	public List<int> rewardIdList { get; private set; }
	public List<PropertyItemRateBean> randomRewardList { get { return _propertyLevel.propertyRandomRewardList; } }

	public void init(ConfigDungeon dungeon, PropertyDungeonLevel level)
	{
		_configDungeon = dungeon;
		_propertyLevel = level;

		rewardIdList = new List<int>();

		if (dungeon.type == ConfigDungeon.TYPE_NORMAL)
		{
			// Keeps first-seen order without duplicates, so ids 5, 7, 5 give [5, 7].
			foreach (PropertyItemRateBean itemRateBean in level.propertyRandomRewardList)
			{
				if (rewardIdList.IndexOf(itemRateBean.id) < 0)
				{
					rewardIdList.Add(itemRateBean.id);
				}
			}
		}
	}

	private PropertyMission _propertyMissionEnemyInfo;
	public List<PropertyWave> configWaveList
	{
		get
		{
			// Without initWave, the waves of mission (1, 1) are used.
			if (_propertyMissionEnemyInfo == null)
			{
				return GamePropertyPool.inst.beanData.getMissionData(1, 1).configWaveList;
			}
			return _propertyMissionEnemyInfo.propertyWaveList;
		}
	}

	public void initWave(PropertyMission mission)
	{
		_propertyMissionEnemyInfo = mission;
	}

	public List<List<BeanMonster>> createEnemyWave()
	{
		return ConfigMission.createEnemyWaveByList(configWaveList);
	}
}

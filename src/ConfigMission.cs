/*
 * Wraps a map mission's configuration. initFromProperty stores the map and the per-difficulty cost
 * and reward data, and initPropertyBattle adds the enemy wave data that configWaveList reads. The
 * costs, rewards and randomRewards properties follow the current campaign difficulty from
 * GameBattleStatus. createEnemyWave builds one monster list per wave and spreads the mission's
 * gold reward across those monsters as coin carried on each body. The static initInfo walks reward
 * tables, including nested drop boxes, to find ranges of monster count, jewel star and essence
 * star.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PB;

/**
 * Configuration information about mission.
 */
public class ConfigMission {

	/// <summary>
	/// Difficulty values are 1-based; getCosts, getRewards and getRandomRewards subtract one to
	/// index propertyMapDifficultList.
	/// </summary>
	public const int DIFFICULT_EASY = 1;
	public const int DIFFICULT_NORMAL = 2;
	public const int DIFFICULT_HARD = 3;

	public string name;

	public int ammoLimit;

	/**
	 * Time to complete the campaign.
	 */
	public int timeSec;
		
	public GameData.GAME_MODE gameMode;
	public GameData.GAME_STYLE gameStyle;
	public GameData.GAME_TARGET gameTarget;

	private ConfigMap _map;

	// mission general info
	private PropertyMission 		_propertyMissionEnemyInfo;
	private PropertyMapMission 	_propertyMission;

	public ConfigMission ()
	{
	}

	public int mapID
	{
		get{ return _map.id;}
	}

	// mission ID
	public int id
	{
		get{ return _propertyMission.missionID;}
	}
	
	public List<PropertyItemBean> costs
	{
		get{ return getCosts( GameBattleStatus.getCampaignDifficult() );}
	}
	
	public List<PropertyItemBean> rewards
	{
		get{ return getRewards( GameBattleStatus.getCampaignDifficult() );}
	}
	
	public List<PropertyItemRateBean> randomRewards
	{
		get{ return getRandomRewards( GameBattleStatus.getCampaignDifficult() );}
	}
	
	public List<PropertyWave> configWaveList
	{
		get{ return _propertyMissionEnemyInfo.propertyWaveList;}
	}

	/**
	 * Get drop info from the list of PropertyItemRateBean
	 * Drop box will give a Itembean with a key including (dropBoxId, mapId and level)
	 */
	public static void initInfo( List<PropertyItemRateBean> itemList, ref int monsterMin, ref int monsterMax
		, ref int jewelMin, ref int jewelMax, ref int essenceMin, ref int essenceMax, int mapId = 0, int level = 0 )
	{
		// Zero in a min or max counter means unset, so the first matching item sets it; callers
		// start all six at zero. Items with rate 0 are skipped. Drop boxes recurse into their own
		// reward lists with the same counters, so the ranges also cover items inside nested boxes.
		int count = itemList.Count;
		for ( int i = 0; i < count; ++i )
		{
			PropertyItemRateBean bean = itemList[i];
			if ( bean.rate > 0 )
			{
				if ( IDToType.isDropBoxNormal( bean.id ) )
				{
					List<PropertyItemRateBean> list = GamePropertyPool.inst.beanData.dropBoxMap[itemList[i].id].propertyRewardList;
					initInfo( list, ref monsterMin, ref monsterMax, ref jewelMin, ref jewelMax, ref essenceMin, ref essenceMax, mapId, level );
				}
				else if ( IDToType.isDropBoxCampaign( bean.id ) )
				{
					// Campaign boxes are looked up by a key built from the box id together with
					// mapId and level.
					int key = GamePropertyPool.inst.beanData.getCampaignBoxKey(itemList[i].id, mapId, level);
					List<PropertyItemRateBean> list = GamePropertyPool.inst.beanData.dropBoxCampaignMap[key];
					initInfo( list, ref monsterMin, ref monsterMax, ref jewelMin, ref jewelMax, ref essenceMin, ref essenceMax, mapId, level );
				}
				else
				if ( IDToType.isMonster( bean.id ) )
				{
					// For monsters the range is over the item count, not a star; for example,
					// counts 3, 1 and 5 give min 1 and max 5.
					if( monsterMin == 0 || monsterMin > bean.count )
					{
						monsterMin = bean.count;
					}
					if( monsterMax == 0 || monsterMax < bean.count )
					{
						monsterMax = bean.count;
					}
				}
				else
				if ( IDToType.isJewel( bean.id ) )
				{
					ConfigJewel jewel = GamePropertyPool.inst.beanData.configJewelMap[bean.id];
					if( jewelMin == 0 || jewelMin > jewel.star )
					{
						jewelMin = jewel.star;
					}
					if( jewelMax == 0 || jewelMax < jewel.star )
					{
						jewelMax = jewel.star;
					}
				}
				else
				if ( IDToType.isEssence( bean.id ) )
				{
					PropertyEssence essence = GamePropertyPool.inst.beanData.configEssenceMap[bean.id];
					if( essenceMin == 0 || essenceMin > essence.star )
					{
						essenceMin = essence.star;
					}
					if( essenceMax == 0 || essenceMax < essence.star )
					{
						essenceMax = essence.star;
					}
				}
			}
		}
	}
		
	public List<PropertyItemBean> getCosts( int difficult )
	{
		// difficult must run from 1 to the list's count.
		return _propertyMission.propertyMapDifficultList[difficult - 1].propertyMissionCostList;
	}
	
	public List<PropertyItemBean> getRewards( int difficult )
	{
		return _propertyMission.propertyMapDifficultList[difficult - 1].propertyMissionRewardList;
	}
	
	public List<PropertyItemRateBean> getRandomRewards( int difficult )
	{
		return _propertyMission.propertyMapDifficultList[difficult - 1].propertyMissionRandomRewardList;
	}
	
	public void initFromProperty( ConfigMap map, PropertyMapMission prpertyMapMission )
	{
		_map = map;
		_propertyMission = prpertyMapMission;
	}
	
	// for battle
	public void initPropertyBattle( PropertyMission mission )
	{
		_propertyMissionEnemyInfo = mission;
		// name is built from id, which reads _propertyMission, so initFromProperty must run before
		// this.
		name = "mission " + id;
	}

	/**
	 * Distribute coin twards monster.
	 * Coin is distrubuted as behavor of a monster, 
	 * and it drop and enhance player enternal asset after 
	 * killing monster
	 */
	public List< List<BeanMonster> > createEnemyWave()
	{
		List< List<BeanMonster> > list = createEnemyWaveByList( configWaveList );
		int allCoin = 0;
		// Only gold entries in the current difficulty's fixed rewards go into the coin pool.
		foreach( PropertyItemBean bean in rewards )
		{
			if( bean.id == (int)ItemID.GOLD )
			{
				allCoin += bean.count;
			}
		}
		// distribute coin
		List<BeanMonster> monsterList = new List<BeanMonster>();
		for( int i = 0; i < list.Count; ++i )
		{
			for( int j = 0; j < list[i].Count; ++j )
			{
				monsterList.Add( list[i][j] );
			}
		}
		// The integer division runs before the float cast, so premium is already floored; for
		// example, 100 gold over 3 monsters gives 33.
		int premium = Mathf.FloorToInt((float)( allCoin / monsterList.Count ) );
		for( int i = 0; i < monsterList.Count; ++i )
		{
			int cur = 0;
			// Every monster except the last gets a random 70 to 100 percent of premium, and the
			// last takes whatever remains, so the coin handed out adds up to the gold reward. For
			// example, with 100 gold and 3 monsters, premium is 33; rolls of 30 and 25 leave 45
			// for the last monster.
			if( i < monsterList.Count - 1 )
			{
				cur = Mathf.FloorToInt( UnityEngine.Random.Range(0.7f, 1f) * premium );
			}
			else
			{
				cur = allCoin;
			}
			// the coin reward
			monsterList[i].battleCoinOnBody = cur;
			allCoin -= cur;
		}
		
		return list;
	}

	/**
	 * Create wave of enimies with concern of level, evolution etc
	 */
	public static List< List<BeanMonster> > createEnemyWaveByList( List<PropertyWave> configWaveList )
	{
		List< List<BeanMonster> > list = new List< List<BeanMonster> >();
		
		for( int i = 0; i < configWaveList.Count; ++i )
		{
			PropertyWave wave = configWaveList[i];
			List<BeanMonster> monsterList = new List<BeanMonster>();
			for( int j = 0; j < wave.propertyWaveEnemyList.Count; ++j )
			{
				PropertyWaveEnemy enemy = wave.propertyWaveEnemyList[j];
				// Each enemy entry yields count identical monsters built from its level,
				// evolution, stat and boss fields. A count of 0 adds none, and the waves keep
				// their config order.
				for( int k = 1; k <= enemy.count; ++k )
				{
					BeanMonster monster = new BeanMonster();
					monster.initWithLevel ( -1, enemy.monsterId, enemy.level, enemy.evolLevel, enemy.power, enemy.star
					                       , enemy.bossType, enemy.hpRate, enemy.bossSpInc, enemy.atkRate, enemy.sizeScale );
					monsterList.Add( monster );
				}
			}
				
			list.Add( monsterList );
		}
		
		return list;
	}


	public void fakeCreatEnemyAndBoss()
	{
		
	}
	
	// only for testing
	public void validate()
	{
		// Falls back to the enemy waves of mission data (1, 1) when initPropertyBattle has not
		// run.
		if ( _propertyMissionEnemyInfo == null )
		{
			_propertyMissionEnemyInfo = GamePropertyPool.inst.beanData.getMissionData(1, 1)._propertyMissionEnemyInfo;
		}
	}


	// end--------
}

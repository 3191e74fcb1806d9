using System.Collections.Generic;
using UnityEngine;
using VALRARIX;

/// <summary>
/// The battle being set up or fought: its kind (the team's teamType: 1 campaign, 2 arena,
/// 3 dungeon, 4 expedition, 5 tower) with what that kind needs, the rewards the server rolled in
/// advance, and what the fight produced (win, stars, kills, revives).
/// </summary>
public class GameBattleStatus
{
	private static int _campaignDifficult = ConfigMission.DIFFICULT_EASY;

	/// <summary>
	/// The campaign difficulty the world map shows and battles use (1 easy, 2 normal, 3 hard).
	/// </summary>
	public static int getCampaignDifficult()
	{
		return _campaignDifficult;
	}

	public static void setCampaignDifficult(int difficult)
	{
		_campaignDifficult = difficult;
	}

	/// <summary>
	/// A team type above 0 picks that team now; otherwise the set* call picks it.
	/// </summary>
	public GameBattleStatus(int teamType)
	{
		if (teamType > 0)
		{
			currentTeam = GameUser.inst.modelMonster.getTeam(teamType);
		}
	}

	public BeanBattleTeam currentTeam { get; set; }
	public bool flagForShowAllMonster;

	// campaign
	public int mapId { get; private set; }
	public int missionId { get; private set; }
	public ConfigMission missionBean { get; private set; }
	// dungeon
	public ConfigDungeonLevel dungeonBean { get; private set; }
	// expedition
	public int expeditionLevel { get; private set; }
	// tower
	public int towerId { get; private set; }
	public int towerLevel { get; private set; }
	public bool isTowerRepeat { get; private set; }
	public ConfigTowerLevel towerLevelConfig { get; private set; }
	// arena (and the expedition's opponent)
	public PvpOpponent pvpOpponent { get; private set; }
	public int pvpWinScore { get; private set; }
	public int pvpLoseScore { get; private set; }

	public BeanReward randomReward = new BeanReward();
	public BattleValidate battleValidate = new BattleValidate();
	public List<BeanDeadEnemy> beanDeadEnemy = new List<BeanDeadEnemy>();
	public bool isBattleWin;
	public int pveStar;
	public int pveEnemyKilled;
	public int pveBossKilled;
	public int reviveCount;

	private List<List<BeanMonster>> _enemyWaveList;

	private void useTeam(int teamType)
	{
		if (currentTeam == null)
		{
			currentTeam = GameUser.inst.modelMonster.getTeam(teamType);
		}
	}

	public void setBattle(int mapId, int missionId)
	{
		useTeam(BeanBattleTeam.TEAM_PVE);
		this.mapId = mapId;
		this.missionId = missionId;
		missionBean = GamePropertyPool.inst.beanData.getMissionData(mapId, missionId);
	}

	public void setDungeon(int dungeonId, int level)
	{
		useTeam(BeanBattleTeam.TEAM_DUNGEON);
		dungeonBean = GamePropertyPool.inst.beanData.getDungeonLevelData(dungeonId, level);
	}

	/// <summary>
	/// Expedition levels count from 1; the opponents are kept from index 0.
	/// </summary>
	public void setExpedition(int level)
	{
		useTeam(BeanBattleTeam.TEAM_EXPEDITION);
		expeditionLevel = level;
		pvpOpponent = GameUser.inst.modelExpedition.getOpponent(level - 1);
	}

	/// <summary>
	/// isfarm: a repeat run of a level already cleared, which doesn't advance the tower.
	/// </summary>
	public void setTower(int towerId, int level, bool isfarm = false)
	{
		useTeam(BeanBattleTeam.TEAM_TOWER);
		this.towerId = towerId;
		towerLevel = level;
		isTowerRepeat = isfarm;
		towerLevelConfig = GamePropertyPool.inst.beanData.getTowerLevelData(towerId, level);
	}

	/// <summary>
	/// The arena score at stake follows the two scores (Elo, 32 points at most): beating a
	/// stronger opponent wins more, losing to a weaker one costs more.
	/// </summary>
	public void setPVP(ResponseNewStartPvpBattle bean)
	{
		useTeam(BeanBattleTeam.TEAM_PVP);
		pvpOpponent = new PvpOpponent(bean.opponent);
		float expected = 1f / (1f + (float)System.Math.Pow(10, (pvpOpponent.score - GameUser.inst.modelLeaderBoard.score) / 400f));
		pvpWinScore = Mathf.Max(1, Mathf.RoundToInt(32 * (1 - expected)));
		pvpLoseScore = Mathf.Max(1, Mathf.RoundToInt(32 * expected));
	}

	public void addRandomReward(List<BeanItem> rewards, List<BeanMonsterReward> monsterReward, List<VALRARIX.BeanJewel> jewelRewards)
	{
		if (rewards != null) randomReward.rewards.AddRange(rewards);
		if (monsterReward != null) randomReward.monsterReward.AddRange(monsterReward);
		if (jewelRewards != null) randomReward.jewelRewards.AddRange(jewelRewards);
	}

	/// <summary>
	/// Made once per battle, so every reader gets the same enemies (and the same coins on them).
	/// </summary>
	public List<List<BeanMonster>> getEnemyWaveList()
	{
		if (_enemyWaveList == null)
		{
			if (pvpOpponent != null)
			{
				_enemyWaveList = pvpOpponent.monsterList;
			}
			else if (dungeonBean != null)
			{
				_enemyWaveList = dungeonBean.createEnemyWave();
			}
			else if (towerLevelConfig != null)
			{
				_enemyWaveList = towerLevelConfig.createEnemyWave(isTowerRepeat);
			}
			else
			{
				_enemyWaveList = missionBean.createEnemyWave();
			}
		}
		return _enemyWaveList;
	}
}

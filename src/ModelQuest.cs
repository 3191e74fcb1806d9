/*
 * Tracks quest and achievement progress for the player. init must run before anything else: it
 * loads saved progress counters from the user snapshot, creates an achievement object for each
 * configured achievement grouped by group id, creates quest objects split into daily and normal,
 * then starts whatever normal quests are eligible. Progress is kept in BeanQuestData counters
 * keyed by condition id plus target id, and the same counter object is handed to every quest or
 * achievement with that key. The on... event hooks increment these counters, so every holder sees
 * the change. BeanQuest measures progress from a baseline and has a prerequisite chain;
 * BeanAchievement counts everything saved.
 */
using UnityEngine;
using VALRARIX;
using System.Collections.Generic;
using PB;
using System;

public class ModelQuest
{
    public ModelQuest()
    {
        
    }

    /// <summary>
    /// Achievements grouped by config.groupId, in the order the config map yields them.
    /// </summary>
    public Dictionary<int, List<BeanAchievement>> achievementGroup { get; private set; }

	public List<BeanAchievement> allAchievement{get; private set;}

    /// <summary>
    /// Shared progress counters keyed by condition id plus target id; holders keep the object
    /// itself, so increments here show up in their currentCount.
    /// </summary>
    private Dictionary<int, BeanQuestData> _achievementData;

	/// <summary>
	/// Only non-daily quests, keyed by config id; daily quests are kept in dailyQuestList.
	/// </summary>
	public Dictionary<int, BeanQuest> normalQuestList {get ; private set;}

    public List<BeanQuest> dailyQuestList{get ; private set;}

    /// <summary>
    /// Created in initAchievement, so that step has to run before updateNormalQuestState.
    /// </summary>
    public List<BeanQuest> activeQuest{get ; private set;}


	/// <summary>
	/// Throws for an unknown id or for a daily quest, since neither is in this map.
	/// </summary>
	public BeanQuest getNormalQuest(int id)
	{
		return normalQuestList[id];
	}

    /// <summary>
    /// First drops entries that are no longer started, then starts each normal quest canStart
    /// allows and appends every normal quest now in the started state. canStart depends only on a
    /// prerequisite being rewarded, which changes only on a claim, so the iteration order of the
    /// map does not matter within one pass.
    /// </summary>
    public void updateNormalQuestState()
    {
        for (int i = activeQuest.Count - 1; i >= 0; --i)
        {
            if (!activeQuest[i].isStarted())
            {
                activeQuest.RemoveAt(i);
            }
        }

        foreach (BeanQuest quest in normalQuestList.Values)
        {
            if (quest.canStart())
            {
                quest.startQuest();
            }
            if (quest.isStarted())
            {
                activeQuest.Add(quest);
            }
        }
    }

	public void init(BeanUser user)
	{
        // Reset here so that counters created by getQuestData and the event hooks start from this
        // user's data.
        _achievementData = new Dictionary<int, BeanQuestData>();
		// Must come before the other two steps so getQuestData finds the saved counters instead of
		// creating empty ones.
		initServerQuestData (user);
		initAchievement(user);
		initQuest(user);
        updateNormalQuestState();
	}

    #region achievement

	private void initServerQuestData (BeanUser user)
	{
        foreach (BeanQuestData data in user.questData)
        {
            // Add throws if user.questData holds the same id twice.
            _achievementData.Add(data.id, data);
        }
	}

    private void initAchievement(BeanUser user)
    {
        achievementGroup = new Dictionary<int, List<BeanAchievement>>();
        allAchievement = new List<BeanAchievement>();
        activeQuest = new List<BeanQuest>();

        Dictionary<int,ConfigAchievement> configAchievementMap = GamePropertyPool.inst.beanData.configAchievementMap;
        foreach(ConfigAchievement config in configAchievementMap.Values)
        {
            List<BeanQuestData> data = getQuestData(config);
            // Achievements listed for the user start out rewarded; all others start in the started
            // state.
            bool finished = user.achivements.IndexOf(config.id) >= 0;
            BeanAchievement quest = new BeanAchievement(config, data,finished);
            allAchievement.Add(quest);
            // A group's list is created the first time one of its achievements is seen.
            if(!achievementGroup.ContainsKey(quest.config.groupId))
            {
                achievementGroup.Add(quest.config.groupId, new List<BeanAchievement>());
            }
            achievementGroup[quest.config.groupId].Add(quest);
        }
    }
    #endregion

    #region quest

    /// <summary>
    /// A daily quest is created only if the server's daily list has it; a normal quest is always
    /// created, as not yet started when the server has no record of it.
    /// </summary>
    private void initQuest(BeanUser user)
    {
        dailyQuestList = new List<BeanQuest>();
        normalQuestList = new  Dictionary<int, BeanQuest>();

        foreach (ConfigQuest config in GamePropertyPool.inst.beanData.configQuestMap.Values)
        {
            VALRARIX.BeanQuest beanQuest = getServerQuest(user, config.id, config.isDaily);

            if(beanQuest == null && config.isDaily)
            {
                continue;
            }

            List<BeanQuestData> data = getQuestData(config);

            int startCount = 0;
            // Becomes the BeanQuest state: -1 (STATE_INIT) when the server has no record, 0
            // (STATE_STARTED) for a recorded unfinished quest, 1 (STATE_FINISHED) for a finished
            // one.
            int rewarded = -1;
            
            if(beanQuest != null)
            {
                // The server's count becomes the baseline that currentCount subtracts from the
                // counter total.
                startCount = beanQuest.count;
                if (beanQuest.finish)
                {
                    rewarded = 1;
                }
                else
                {
                    rewarded = 0;
                }

            }
            
            BeanQuest q = new BeanQuest(config, data, startCount, rewarded);
            if (config.isDaily)
            {
                dailyQuestList.Add(q);
            }
            else
            {
                normalQuestList.Add(q.config.id, q);
            }
        }

    }

    /// <summary>
    /// Linear scan that returns the first entry with a matching id, or null when none matches.
    /// </summary>
    private VALRARIX.BeanQuest getServerQuest(BeanUser user,int id, bool isDaily)
    {

        List<VALRARIX.BeanQuest> quests = isDaily ? user.dailyQuest : user.quest; 
        foreach(VALRARIX.BeanQuest quest in quests)
        {
            if(quest.id == id)
            {
                return quest;
            }
        }
        return null;
    }

    #endregion

    /// <summary>
    /// For configs saved on the server, returns one counter per target id, keyed conditionId +
    /// targetId[i]; with conditionId 1000 and targets 3 and 5 the keys are 1003 and 1005. A missing
    /// counter is created at 0 and registered so later events increment that same object. Other
    /// configs get an empty list, which gives them a currentCount of 0.
    /// </summary>
    private List<BeanQuestData> getQuestData(ConfigAchievement config)
    {
        List<BeanQuestData> list = new List<BeanQuestData>();
		if(config.isSaveOnServer())
		{
			for (int i = 0; i < config.targetId.Count; ++i)
			{
                BeanQuestData beanQuestData = null;
                int saveId = config.conditionId + config.targetId[i];
                if (!_achievementData.ContainsKey(saveId))
				{			
					beanQuestData= new BeanQuestData();
                    beanQuestData.id = saveId;
					beanQuestData.count = 0;
                    _achievementData.Add(saveId,beanQuestData);
		        }
                else
                {
                    beanQuestData = _achievementData[saveId];
                }

                list.Add(beanQuestData);
			}
		}
        return list;
    }

    /// <summary>
    /// The key is type plus targetId, and targetId defaults to 0, so untargeted events use the type
    /// alone. onRankUpMonster(5) adds 1 under MONSTER_RANK_UP + 5. A missing key gets a new counter
    /// before the increment.
    /// </summary>
    private void addAchievementCurrentCount(int type, int count, int targetId = 0)
	{
		int id = type + targetId;
        if (!_achievementData.ContainsKey(id))
		{			
			BeanQuestData data = new BeanQuestData();
			data.id = id;
			_achievementData.Add(id,data);
		}
		
		_achievementData [id].count += count;
	}

    public void updateCalcRealtimeData()
    {
        
    }


    public void onStartBattle(int teamType)
    {
        // Team types not listed here are ignored.
        switch (teamType)
        {
            case (int)BattleTeamType.SCENARIO:
                addAchievementCurrentCount((int)QuestType.BATTLE_STORY, 1);
                break;
            case (int)BattleTeamType.PVP:
                addAchievementCurrentCount((int)QuestType.BATTLE_PVP, 1);
                break;
            case (int)BattleTeamType.RAID:
                addAchievementCurrentCount((int)QuestType.BATTLE_RAID, 1);
                break;
            case (int)BattleTeamType.TOUR:
                addAchievementCurrentCount((int)QuestType.BATTLE_TOUR, 1);
                break;
            case (int)BattleTeamType.TOWER:
                addAchievementCurrentCount((int)QuestType.BATTLE_TOWER, 1);
                break;
        }
    }

    public void onBattleWin(int teamType)
    {
        GameBattleStatus battleStatus = GameData.getInst().battleStatus;

        // Only scenario wins are counted, keyed by the mission key that the map id and mission id
        // resolve to; the other cases do nothing.
        switch (teamType)
        {
            case (int)BattleTeamType.SCENARIO:
                int missionId = GamePropertyPool.inst.beanData.getKeyMapMission(battleStatus.mapId, battleStatus.missionId);
                addAchievementCurrentCount((int)QuestType.BATTLE_WIN, 1, missionId);
                break;
            case (int)BattleTeamType.PVP:
                break;
            case (int)BattleTeamType.RAID:

                break;
            case (int)BattleTeamType.TOUR:
                break;
        }
    }

    public void onRankUpJewel()
    {
        addAchievementCurrentCount((int)QuestType.JEWEL_RANK_UP, 1);
    }

    public void onRankUpMonster(int star)
    {
        addAchievementCurrentCount((int)QuestType.MONSTER_RANK_UP, 1, star);
    }

    public void onPowerUpJewel(int count)
    {
        addAchievementCurrentCount((int)QuestType.JEWEL_POWER_UP, count);
    }

    public void onPowerUpMonster(int count)
    {
        addAchievementCurrentCount((int)QuestType.MONSTER_POWER_UP, count);
    }

    /// <summary>
    /// Bought monsters and jewels are counted both as purchases and as earned items through
    /// onEarnMonster and onEarnJewel.
    /// </summary>
    public void onBuyFromShop(List<BeanReward> rewards)
    {
        for (int i = 0; i < rewards.Count; ++i)
        {
            if (rewards[i].monsterReward.Count > 0)
            {
                addAchievementCurrentCount((int)QuestType.BUY_MONSTER, rewards[i].monsterReward.Count);
                onEarnMonster(rewards[i].monsterReward);
            }

            if (rewards[i].jewelRewards.Count > 0)
            {
                addAchievementCurrentCount((int)QuestType.BUY_JEWEL, rewards[i].jewelRewards.Count);
                onEarnJewel(rewards[i].jewelRewards);
            }
        }
    }

    public void onStartTree(int treeId)
    {
        addAchievementCurrentCount((int)QuestType.TREE_START, 1, treeId);
    }


    /// <summary>
    /// Also called when a quest or achievement reward arrives, so claimed rewards feed the monster
    /// and jewel counters.
    /// </summary>
    public void onEarn(List<BeanReward> rewards)
    {
        foreach(BeanReward reward in rewards)
        {
            onEarnMonster(reward.monsterReward);
            onEarnJewel(reward.jewelRewards);
        }
    }

    public void onEarnMonster(List<BeanMonsterReward> monsters)
    {
        for (int i = 0; i < monsters.Count; ++i)
        {
            // One increment per monster, keyed by its star, so three 4-star monsters add 3 under
            // MONSTER_COUNT + 4.
            addAchievementCurrentCount((int)QuestType.MONSTER_COUNT, 1, monsters[i].star);
        }
    }

    public void onEarnJewel(List<VALRARIX.BeanJewel> jewels)
    {
        if (jewels.Count > 0)
        {
            addAchievementCurrentCount((int)QuestType.JEWEL_COUNT, jewels.Count);
        }
    }

    /// <summary>
    /// Only the first gold entry is counted because of the break.
    /// </summary>
    public void onEarnGoldFromBattle(List<BeanItem> rewards)
    {
        foreach (BeanItem reward in rewards)
        {
            if (reward.id == (int)ItemID.GOLD)
            {
                addAchievementCurrentCount((int)QuestType.BATTLE_GET_GOLD, reward.number);
                break;
            }
        }
    }

    public void onEarnGoldFromBattle(List<PropertyItemBean> rewards)
    {
        foreach (PropertyItemBean reward in rewards)
        {
            if (reward.id == (int)ItemID.GOLD)
            {
                addAchievementCurrentCount((int)QuestType.BATTLE_GET_GOLD, reward.count);
                break;
            }
        }
    }

    public void onFeedMonster(int count)
    {
        addAchievementCurrentCount((int)QuestType.FEED_MONSTER, count);
    }
    public void onMonsterPowUpMax(int star)
    {
        addAchievementCurrentCount((int)QuestType.MONSTER_POWER_MAX_COUNT, 1, star);
    }
    public void onMonsterLvUpMax(int star)
    {
        addAchievementCurrentCount((int)QuestType.MONSTER_LEVEL_MAX_COUNT, 1, star);
    }

    /// <summary>
    /// Counts of zero or below add nothing and create no counter.
    /// </summary>
    public void onKillMonster(int countNormal, int countBoss)
    {
        if (countNormal > 0)
        {
            addAchievementCurrentCount((int)QuestType.MONSTER_KILL_NORMAL, countNormal);
        }
        if(countBoss > 0)
        {
            addAchievementCurrentCount((int)QuestType.MONSTER_KILL_BOSS, countBoss);
        }
    }

    public void onFuseNewMonster(int star)
    {
        addAchievementCurrentCount((int)QuestType.MONSTER_FUSION, 1, star);
    }

    /// <summary>
    /// Orders ascending by required count, in the form List.Sort's Comparison delegate takes.
    /// </summary>
    private int sortByCount(BeanAchievement a, BeanAchievement b)
    {
        return a.config.count - b.config.count;
    }
}


/// <summary>
/// Progress is the total of the shared counters minus the baseline captured at start, capped at the
/// target; the state moves from STATE_INIT to STATE_STARTED to STATE_FINISHED, where finished means
/// rewarded.
/// </summary>
public class BeanQuest: IQuest
{

    public  const int STATE_INIT = -1;
    public const int STATE_STARTED = 0;
    public  const int STATE_FINISHED = 1;

    private int _state;
    private List<BeanQuestData> _data;
    /// <summary>
    /// Counter total at the moment the quest started; progress made earlier is not counted.
    /// </summary>
    private int _startCount;

    public BeanQuest(ConfigQuest config, List<BeanQuestData> data, int startCount, int state)
    {
        this.config = config;
        _data = data;
        _startCount = startCount;
        _state = state;

        // A quest already rewarded on the server is recorded in its tier right away, so tier
        // progress is correct after login.
        if (_state == STATE_FINISHED)
        {
            config.tierConfig.addQuestFinished(config.id);
        }
    }

    public ConfigQuest config { get ; private set;}

    public int id
    {
        get { return config.id; }
    }

    public int totalCount
    {
        get { return config.count; }
    }

    public int currentCount
    {
        get 
        { 
            // With counters totalling 12, a baseline of 5 and a target of 5, this gives min(5, 7)
            // = 5.
            return  Math.Min(totalCount,dataCount() - _startCount); 
        }
    }

    /// <summary>
    /// Marks the quest rewarded and records it in its tier before any server reply. If the config
    /// asks to wait, or this claim finishes the tier, the server's reward response drives onOK.
    /// Otherwise the RPC is sent without a callback and the rewards are built locally from the
    /// config. showLoading is paired with the hideLoading inside onOK.
    /// </summary>
    public void claimReward(Action<List<BeanReward>> onSuccess)
    {
        markRewarded();

        bool finalQuestFinished = false;
        config.tierConfig.addQuestFinished(config.id);
        // Sent with the RPC to signal that this claim completed the whole tier.
        finalQuestFinished = config.tierConfig.isFinished();

        System.Action<RpcSuccessParam> onOK = (response) =>
        {
            ResponseReward success = response.getBean<ResponseReward>();
            GameUser.inst.modelQuest.onEarn(success.rewards);
            if (onSuccess != null)
            {
                onSuccess(success.rewards);
            }
            ViewMgr.hideLoading();
        };


        ViewMgr.showLoading();
        if (config.shouldWaitCallback()  || finalQuestFinished)
        {
            RpcCommandFinishQuest rpc = new RpcCommandFinishQuest(config.id, config.tierId, finalQuestFinished, onOK);
            rpc.execute();
        }
        else
        {
            System.Action offlineReceive = () =>
            {
                onOK(RpcOfflineUtil.createServerReward(config.rewards));
            };
            RpcCommandFinishQuest rpc = new RpcCommandFinishQuest(config.id, config.tierId, finalQuestFinished, null);
            rpc.execute();
            // Delivers the locally built reward through a short delayed call instead of invoking
            // onOK inline.
            RpcProxyDelegator.getInst().delayCall(0.0001f, offlineReceive);
        }
    }

    /// <summary>
    /// Only a quest still in STATE_INIT can start. With a prerequisite (conditionQuestId &gt; 0),
    /// that normal quest must already be rewarded; getNormalQuest throws if the prerequisite is not
    /// a normal quest.
    /// </summary>
    public bool canStart()
    {
        if (_state == STATE_INIT)
        {
            if (config.conditionQuestId > 0)
            {
                BeanQuest previous = GameUser.inst.modelQuest.getNormalQuest(config.conditionQuestId);
                if (previous.isRewarded())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    public void startQuest()
    {
        _state = STATE_STARTED;
        // Progress made before starting is excluded: counters at 7 now give a currentCount of 0
        // until they rise past 7.
        _startCount = dataCount();
        RpcCommandStartQuest rpc = new RpcCommandStartQuest(config.id, config.tierId);
        rpc.execute();
    }

    public void markRewarded()
    {
        _state = STATE_FINISHED;
    }

    /// <summary>
    /// True only while the quest is started and has reached its target, meaning it is ready to
    /// claim; rewarded quests return false.
    /// </summary>
    public bool isFinished()
    {
        return _state == STATE_STARTED && currentCount >= totalCount;
    }

    public void debugForceFinish()
    {

    }

    public bool isInited()
    {
        return _state == STATE_INIT;
    }

    public bool isStarted()
    {
        return _state == STATE_STARTED;
    }

    public bool isRewarded()
    {
        return _state == STATE_FINISHED;
    }

    private int dataCount()
    {
        int total = 0;
        for (int i = 0; i < _data.Count; ++i)
        {
            total += _data[i].count;
        }
        return total;
    }
}


/// <summary>
/// Achievement with no baseline: all saved progress counts from the start, and there are just two
/// states, started and rewarded.
/// </summary>
public class BeanAchievement : IQuest
{
    private const int STATE_STARTED = 0;
    private const int STATE_FINISHED = 1;

    private int _state;
    private List<BeanQuestData> _data;

    public BeanAchievement(ConfigAchievement config, List<BeanQuestData> data,bool finished)
    {
        this.config = config;
        _data = data;
        if(finished)
        {
            _state = STATE_FINISHED;
        }
        else
        {
            _state = STATE_STARTED;
        }
    }

    public ConfigAchievement config { get; private set;}


    public int totalCount
    {
        get { return config.count; }
    }


	public int id
	{
		get {return config.id;}
	}

	public int currentCount
	{
		get 
		{ 
            int total = 0; 
            for (int i = 0; i < _data.Count; ++i)
			{
				total += _data[i].count;
			}
			// Capped so progress shown never exceeds the target.
			return  Math.Min(totalCount,total);
		}
	}
 

    /// <summary>
    /// Same flow as BeanQuest.claimReward without tier tracking: the achievement is marked rewarded
    /// before the RPC, and the reward comes from the server only when the config asks to wait.
    /// </summary>
    public void claimReward(Action<List<BeanReward>> onSuccess)
    {
        System.Action<RpcSuccessParam> onOK = (response) =>
        {
            ResponseReward success = response.getBean<ResponseReward>();
            GameUser.inst.modelQuest.onEarn(success.rewards);
            if (onSuccess != null)
            {
                onSuccess(success.rewards);
            }
            ViewMgr.hideLoading();
        };

        markRewarded();
        ViewMgr.showLoading();
        if (config.shouldWaitCallback())
        {

            RpcCommandFinishAchivement rpc = new RpcCommandFinishAchivement(config.id, onOK);
            rpc.execute();
        }
        else
        {
            System.Action offlineReceive = () =>
            {
                onOK(RpcOfflineUtil.createServerReward(config.rewards));
            };
            RpcCommandFinishAchivement rpc = new RpcCommandFinishAchivement(config.id, null);
            rpc.execute();
            RpcProxyDelegator.getInst().delayCall(0.0001f, offlineReceive);
        }

    }
    public void markRewarded()
    {
        _state = STATE_FINISHED;
    }

    public bool isRewarded()
    {
        return _state == STATE_FINISHED;
    }


    public bool isFinished()
    {
        // True only when not yet rewarded and the capped count has reached the target.
        return _state == STATE_STARTED && currentCount >= totalCount;
    }

}

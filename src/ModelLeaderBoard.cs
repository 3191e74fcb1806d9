/*
 * Keeps the player's weekly PvP record, score and tier, and a cached leaderboard. A PvP result
 * updates the counts and score, recomputes the tier, grants first-reach tier rewards and
 * repositions the player in the cached list without a server call. enterLeaderBoard refreshes rank
 * and list from the server at most once per 60 seconds of real time; otherwise it calls back at
 * once. getResetSecond gives the seconds left until the next weekly reset.
 */
using VALRARIX;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ModelLeaderBoard {

	public int userRank{get; private set;}
	public int winStreak {get; private set;}
	public int winCount {get; private set;}
	public int loseCount {get; private set;}
	public int score{get; private set;}
	public float winRate
	{
		get{
			// With no games played, the rate shows as 1 instead of dividing by zero.
			return (winCount + loseCount <= 0)? 1: (winCount * 1f / (winCount + loseCount));
		}
	}
	public int bestTier{get; private set;}
	const int SEC_TO_UPDATE_LEADERBOARD = 60;
	/// <summary>
	/// Starting at -120 makes the first enterLeaderBoard call always refresh.
	/// </summary>
	private float _secLastUpdateLeaderBoard = -2 * SEC_TO_UPDATE_LEADERBOARD;

	public List<BeanLeaderBoardUser> userList{get; private set;}

	/// <summary>
	/// This is 604800000 ms, one week, which still fits within int arithmetic.
	/// </summary>
	const  long RESET_PERIOD_MS = 1 * 7 * 24 * 60 * 60 * 1000;
	readonly DateTime RESET_DAY = new DateTime(2016, 2, 29, 0, 0, 0, DateTimeKind.Utc);

	public ModelLeaderBoard(BeanUser user)
	{
		this.winCount = user.pvpWeeklyWin;
		this.loseCount = user.pvpWeeklyLose;
		this.winStreak = user.pvpWeeklyWinStreak;
		this.score = user.pvpScore;
		this.bestTier = user.pvpBestTier;
		this.configPvP = GamePropertyPool.inst.beanData.configPVP;

		configPvPTierLevel = configPvP.getTier(score);
		userList = new List<BeanLeaderBoardUser>();
	}

	public ConfigPVP configPvP {get; private set;}
	public ConfigPVPTierLevel configPvPTierLevel {get ; private set;}

	public void addScoreOnPvPEnd(int value)
	{
		// Any value of zero or below counts as a loss and resets the streak.
		if(value > 0)
		{
			winCount ++;
			this.winStreak ++;
		}else
		{
			++loseCount;
			winStreak = 0;
		}
		score += value;
		// The score never falls below 900.
		score = Mathf.Max(900, score);

		configPvPTierLevel = configPvP.getTier(score);
		updatePlayerRankLocal ();

		if(configPvPTierLevel.tierConfig.id > bestTier)
		{
			// Grants every tier reward skipped past, each only once: bestTier then rises to the tier reached.
			for(int i=bestTier + 1;i <= configPvPTierLevel.tierConfig.id; i++)
			{
				GameUser.inst.addReward(configPvP.getFirstReachTierReward(i), ItemPurpose.LEADERBOARD);
			}
			bestTier = configPvPTierLevel.tierConfig.id;
		}
	}

	/// <summary>
	/// Removes the player's own row, then scans upward from the bottom while the player's score is
	/// strictly higher, so ties rank below. With scores [500,400,300] and the player at 350, the
	/// scan stops at 400 and inserts at index 2, which is rank 3. A player who was listed but beats
	/// nobody goes to the end. A player who was not listed and beats nobody is not added, and
	/// userRank stays unchanged.
	/// </summary>
	void updatePlayerRankLocal()
	{
		GameUser gameUser = GameUser.inst;
		bool inList = false;
		int index;
		for(index = userList.Count - 1; index >=0; index --)
		{
			if(userList[index].uid == gameUser.uid)
			{
				inList = true;
				userList.RemoveAt(index);
				break;
			}
		}

		int insertIndex = -1;
		for(index = userList.Count - 1; index >=0; index --)
		{
			if(score > userList[index].score)
			{
				insertIndex = index;
			}else
			{
				break;
			}
		}
		if(inList && insertIndex == -1)
		{
			insertIndex = userList.Count;
		}
		if(insertIndex >= 0)
		{
			userList.Insert(insertIndex, new BeanLeaderBoardUser(
				insertIndex + 1, //index
				gameUser.uid, 
				gameUser.playerName,
				gameUser.property.xp,
				score,
				null
				));
		}

		// Renumbers every row so ranks stay 1-based and contiguous after the insert.
		for(index = 0 ;index<userList.Count;index++)
		{
			userList[index].rank = index + 1;
		}
		if(insertIndex >= 0)
		{
			userRank = insertIndex + 1;
		}
	}

	public void enterLeaderBoard(Action onOk)
	{
		float cur = Time.realtimeSinceStartup;
		if(cur - this._secLastUpdateLeaderBoard > SEC_TO_UPDATE_LEADERBOARD)
		{
			_secLastUpdateLeaderBoard = cur;
			// Both RPCs start together, and only the list request carries onOk, so nothing waits
			// for the rank reply.
			this.updatePlayerRank(null);
			this.tryUpdateLeaderBoard(onOk);
		}else
		{
			onOk();
		}
	}

	void updatePlayerRank(Action onOk)
	{
		System.Action<RpcSuccessParam> onSuccess = delegate(RpcSuccessParam response) {
			ResponseInt result = response.getBean<ResponseInt>();
			userRank = (int)result.intResult;
			if(onOk != null){
				onOk();
			}
		};
		var rpc = new RpcCommandGetLeaderBoardPlayerRank(onSuccess);
		rpc.execute();
	}

	void tryUpdateLeaderBoard(Action onOK)
	{
		System.Action<RpcSuccessParam> onSuccess = delegate(RpcSuccessParam response) {
			ResponseLeaderBoard result = response.getBean<ResponseLeaderBoard>();
			GameUser gameUser = GameUser.inst;
			bool hasItself = false;
			userList.Clear();
			for(int i=0;i<result.players.Count; i++)
			{
				userList.Add(new BeanLeaderBoardUser(
					i+1,
					result.players[i].uid,
					result.players[i].playerName,
					result.players[i].xp,
					result.players[i].score,
					result.players[i].avanta)
						);
				if(result.players[i].uid == gameUser.uid)
				{
					hasItself = true;
				}
			}
			// If the server rank places the player within the fetched list but the list lacks
			// them, they are appended, then moved into place by updatePlayerRankLocal.
			if(userRank <= userList.Count && !hasItself)
			{
				userList.Insert(userList.Count, new BeanLeaderBoardUser(
					userList.Count,
					gameUser.uid,
					gameUser.playerName,
					gameUser.property.xp,
					score,null
					));
			}
			this.updatePlayerRankLocal();
			if(onOK != null){
				onOK();
			}
		};
		var rpc = new RpcCommandGetLeaderBoardList(onSuccess);
		rpc.execute();
	}

	public int getResetSecond()
	{
		DateTime serverDateTime = RpcProxy.inst.getServerDate();
		long deltaMs = UtilDateTime.time(serverDateTime)- UtilDateTime.time(RESET_DAY);
		// Gives the time left in the current week-long period counted from the reference instant.
		// Three days in gives four days, which is 345600 s. Exactly on a boundary, the result is a
		// full week.
		deltaMs =  RESET_PERIOD_MS - (deltaMs % RESET_PERIOD_MS);
		deltaMs = deltaMs / 1000;
		return (int)deltaMs;
	}
}

public class BeanLeaderBoardUser
{
	public BeanLeaderBoardUser(int rank, string uid, string name, int xp, int score, string icon)
	{
		this.rank = rank;
		this.uid = uid;
		this.name = name;
		this.xp = xp;
		this.score = score;
		this.icon = icon;
	}

	/// <summary>
	/// rank index begin with 1
	/// </summary>
	/// <value>The index of the rank.</value>
	public int rank{ get; set;}
	public string uid{get; private set;}
	public string name{get;private set;}
	public int xp{get;private set;}
	public int score{get; private set;}
	public string icon{get; private set;}
}

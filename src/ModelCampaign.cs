/*
 * Tracks campaign progress as one position, the furthest cleared (difficulty, map, mission), plus
 * the best star count for each mission. getMissionState works out every mission's lock state from
 * that position. endBattle moves the position forward only when a NEW mission is cleared, and it
 * raises the stored stars. getMissionStar reads the stars back and gives zero for missions never
 * played.
 */
using UnityEngine;
using System.Collections.Generic;
using VALRARIX;

public class ModelCampaign {

	public const int STATE_NEW = 1;
	public const int STATE_UNLOCKED = 0;
	public const int STATE_LOCKED = -1;

	private Dictionary<string, int> _missionStarList = new Dictionary<string, int> ();

	public ModelCampaign(BeanUser user)
	{
		this.difficult = user.mapInfos.difficulty;
		this.mapId = user.mapInfos.mapId;
		this.missionId = user.mapInfos.missionId;
		foreach(BeanMapStar star in user.mapStars)
		{
			// Stars are keyed by the server id exactly as given, so getMissionStar finds one only
			// if that id has the "difficulty-map-mission" form built by getMissionStarKey.
			_missionStarList[star.id] = star.star;
		}
	}

	public int difficult{get;private set;}
	public int mapId{get;private set;}
	public int missionId{get;private set;}

	public const int MAP_COUNT = 7;
	public const int MISSION_COUNT = 10;

	/// <summary>
	/// With progress at (1,2,5), (1,2,6) is NEW, while (1,2,7) and (1,3,1) are LOCKED. Anything on
	/// map 1 or at difficulty 0 is UNLOCKED. A higher difficulty opens only map 1 mission 1, and
	/// only after map 7 mission 10 is cleared.
	/// </summary>
	public int getMissionState(int mapId, int missionId, int difficult)
	{
		//next difficult
		if (difficult == this.difficult + 1) 
		{
			//next difficult
			if(this.mapId == MAP_COUNT && this.missionId == MISSION_COUNT && 
				missionId == 1 && mapId == 1)
			{
				return STATE_NEW;
			}else
			{
				return STATE_LOCKED;
			}
			
		}else if(difficult == this.difficult)
		{
			if(mapId < this.mapId)
			{
				return STATE_UNLOCKED;
			}else if(mapId == this.mapId)
			{
				if(missionId <= this.missionId)
				{
					return STATE_UNLOCKED;
				}else if(missionId == this.missionId + 1)
				{
					return STATE_NEW;
				}
				
			}else if(mapId == this.mapId + 1 && missionId == 1 && this.missionId == MISSION_COUNT)
			{
				return STATE_NEW;
			}
			return STATE_LOCKED;
		}else if(difficult <this.difficult)
		{
			return STATE_UNLOCKED;
		}
		return STATE_LOCKED;
	}

	public void endBattle(int mapId, int missionId, int difficult, int star)
	{
		//first clear mission
		int state = getMissionState (mapId, missionId, difficult);
		// Replaying a mission that is already unlocked leaves the progress position unchanged.
		if (state == STATE_NEW) 
		{
			this.difficult = difficult;
			this.mapId = mapId;
			this.missionId = missionId;
		}

		// Only a better result overwrites, so stored stars never drop.
		if (getMissionStar (mapId, missionId, difficult) < star) 
		{
			string key = getMissionStarKey(mapId, missionId, difficult);
			this._missionStarList[key] = star;
		}
	}

	public int getMissionStar(int mapId, int missionId, int difficult)
	{
		string key = getMissionStarKey (mapId, missionId, difficult);
		if(_missionStarList.ContainsKey(key))
		{
			return _missionStarList[key];
		}
		return 0;
	}
	private string getMissionStarKey(int mapId, int missionId, int difficult)
	{
		// Difficulty 1, map 3, mission 4 gives the key "1-3-4".
		return difficult + "-"+ mapId + "-" + missionId;
	}
}

/*
 * Holds one saved team slot: member ids with parallel type ids, a leader and a spirit. It is built
 * from the server bean or starts empty, is edited locally behind a dirty flag, and save sends it
 * back only after a change.
 */
using System;
using System.Collections.Generic;
using PB;

public class BeanSavedTeam
{
	public const int Slot_TEAM1 = 1;
	public const int Slot_TEAM2 = 2;
	public const int Slot_TEAM3 = 3;

	public int teamSlot;
	//send from server
	private int _leaderId;
	private int _spiritId;
	public List<int> monsterIdList = new List<int>(); //server
	public List<int> monsterTypeIdList = new List<int>();
	public BeanSavedTeam()
	{}

	public BeanSavedTeam(VALRARIX.BeanTeam serverTeam)
	{
		teamSlot = serverTeam.teamType;
		_leaderId = serverTeam.leaderId;
		_spiritId = serverTeam.spiritId;
		// Walks backwards so RemoveAt doesn't shift entries not yet checked. Ids the monster model
		// doesn't know are dropped from the server bean's own list before copying.
		for (int i = serverTeam.monsters.Count - 1; i >= 0; i--)
		{
			if (GameUser.inst.modelMonster.getMonster(serverTeam.monsters[i]) == null)
			{
				serverTeam.monsters.RemoveAt(i);
			}
		}

		for (int i = 0; i < serverTeam.monsters.Count; i++)
		{
			monsterIdList.Add(serverTeam.monsters[i]);
			monsterTypeIdList.Add(GameUser.inst.modelMonster.getMonster(serverTeam.monsters[i]).typeId);
		}
	}

	public int leaderId
	{
		get
		{ return _leaderId;}
		set
		{ _leaderId = value; isDirty = true;}
	}

	public int spiritId
	{ 
		get{ return _spiritId;}
		set{ _spiritId = value; isDirty = true;}
	}
	public bool isDirty{ get; private set;}

	public void checkLeader()
	{
		if (monsterIdList.IndexOf(leaderId) < 0)
		{
			leaderId = 0;
		}
	}

	public bool isFull()
	{
		// Teams hold at most three members, and addMonster ignores ids once this is reached.
		return monsterIdList.Count >= 3;
	}

	public void addMonster(int id)
	{
		if (!isFull())
		{
			isDirty = true;
			monsterIdList.Add(id);
			int typeId = GameUser.inst.modelMonster.getMonster(id).typeId;
			monsterTypeIdList.Add(typeId);
		}
	}

	public void removeMonster(int id)
	{
		if (monsterIdList.IndexOf(id) >= 0)
		{
			isDirty = true;
			monsterIdList.Remove(id);
			// Removes the first entry equal to that type id, so the two lists keep the same
			// length.
			monsterTypeIdList.Remove(GameUser.inst.modelMonster.getMonster(id).typeId);
			if (leaderId == id)
			{
				if (monsterIdList.Count > 0)
				{
					leaderId = monsterIdList [0];
				}
				else
				{
					leaderId = 0;
				}
			}
		}

	}

	public void save()
	{
		if (isDirty)
		{
			isDirty = false;
			RpcCommandSetBattleTeam command = new RpcCommandSetBattleTeam(this);
			command.execute();
		}

	}
}

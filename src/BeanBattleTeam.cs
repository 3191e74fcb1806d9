/*
 * Ties a battle mode, given as teamType, to one saved team slot and reads that slot's leader,
 * spirit and member lists straight through. It sends the chosen slot to the server only when the
 * choice has changed since the last save.
 */
using System.Collections.Generic;
using PB;

public class BeanBattleTeam
{

	public const int TEAM_PVE = 1;
	public const int TEAM_PVP = 2;
	public const int TEAM_DUNGEON = 3;
	public const int TEAM_EXPEDITION = 4;
	public const int TEAM_TOWER = 5;
	public const int MAX_ACTIVE_COUNT_PVE = 3;

	public BeanBattleTeam(int type, int savedType)
	{
		teamType = type;
		changeTeam(savedType);
	}

	public int teamType{ get; private set;}
	public BeanSavedTeam team{ get; set;}

	public int teamSlot
	{
		get{ return team.teamSlot;}
	}

	public int leaderId
	{
		get{ return team.leaderId;}
	}

	public int spiritId
	{
		get{ return team.spiritId;}
	}

	public List<int> monsterIdList
	{
		get{ return team.monsterIdList;}
	}

	public List<int> monsterTypeIdList
	{
		get{ return team.monsterTypeIdList;}
	}

	public bool isDirty{ get; private set;}

	public void changeTeam(int saveType)
	{
		// Marked dirty even when saveType is zero or less and the current team is kept, so the
		// next save still sends the current slot.
		isDirty = true;
		if (saveType > 0)
		{
			team = GameUser.inst.modelMonster.getSavedTeam(saveType);
		}
	}

	public void save()
	{
		if (isDirty)
		{
			isDirty = false;
			RpcCommandSetBattleTeamSlot command = new RpcCommandSetBattleTeamSlot(teamType, teamSlot);
			command.execute();
		}

	}
}

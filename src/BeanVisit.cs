/*
 * Builds a user's monsters and saved teams from a server user record. Monsters go through
 * initWithLevel with updateUniqueId off, so their ids do not move the local id counter. They also
 * have no server bean, so skills take the monster level. getTeam returns the saved team for a slot
 * and creates an empty one on first request.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeanVisit
{
	public BeanVisit() { }

	public string uid { get; private set; }
	public string userName { get; set; }

	public Dictionary<int, BeanMonster> monsterMap { get; private set; } //uniqueId -> bean
	public Dictionary<int, BeanSavedTeam> teamMap { get; private set; }

	public void init(VALRARIX.BeanUserInfo user)
	{
		monsterMap = new Dictionary<int, BeanMonster>();
		teamMap = new Dictionary<int, BeanSavedTeam>();
		this.uid = user.uid;
		for (int i = 0; i < user.monsters.Count; i++)
		{
			VALRARIX.BeanMonster monBean = user.monsters[i];
			BeanMonster monster = new BeanMonster();
			monster.clearNew();
            monster.updateUniqueId = false;
			// With zero rates, initWithLevel sets attack and size rates to 1, but hpRate and
			// bossSpInc stay 0.
			monster.initWithLevel(monBean.id, monBean.typeId, monBean.level, monBean.evolutionLevel, monBean.power, monBean.star, 0, 0f, 0f, 0f, 0f);
			// Add throws ArgumentException if two monsters share an id.
			monsterMap.Add(monster.id, monster);
		}

		for (int i = 0; i < user.battleTeam.Count; i++)
		{
			VALRARIX.BeanTeam teamBean = user.battleTeam[i];
			BeanSavedTeam team = new BeanSavedTeam();
			// A later team with the same teamType replaces an earlier one.
			teamMap[teamBean.teamType] = team;
			team.leaderId = teamBean.leaderId;
			team.spiritId = teamBean.spiritId;
			team.monsterIdList = teamBean.monsters;
		}
	}

	public BeanSavedTeam getTeam(int slot)
	{
		if (teamMap.ContainsKey(slot))
		{
			return teamMap[slot];
		}
		teamMap[slot] = new BeanSavedTeam();
		return teamMap[slot];
	}
}

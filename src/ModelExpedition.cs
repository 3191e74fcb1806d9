/*
 * Loads expedition progress from the user's first expedition entry. That progress is the highest
 * finished level, the saved monster HP by id, and the opponent list indexed by level. A level
 * beyond the stored opponents gets an opponent built from the player's own team 1.
 */
using VALRARIX;
using PB;
using System.Collections.Generic;
using System;
using UnityEngine;

public class ModelExpedition{

	private Dictionary<int, int> _monsterHPMap;
	private List<PvpOpponent> _opponentList;
	public ModelExpedition(BeanUser beanUser)
	{
		_monsterHPMap = new Dictionary<int, int>();
		_opponentList = new List<PvpOpponent>();
		if(beanUser.expedition != null && beanUser.expedition.Count > 0){
			BeanExpedition beanExpedition = beanUser.expedition[0];
			if(beanExpedition != null)
			{
				maxLevel = beanExpedition.level;
				foreach(BeanMonsterHp hp in beanExpedition.monsterHps)
				{
					// Add throws ArgumentException if a monster id appears twice.
					_monsterHPMap.Add(hp.id, hp.hp);
				}
				for(int i=0;i<beanUser.expedition[0].opponent.Count;i++)
				{
					this._opponentList.Add(new PvpOpponent( beanUser.expedition [0].opponent [i]));
				}
			}
		}
	}

	public int maxLevel{get;private set;}
	

	public void finishLevel(int level)
	{
		if(level>maxLevel)
		{
			maxLevel = level;
		}
	}

	public PvpOpponent getOpponent(int level)
	{
		// The level is used directly as a zero-based index into the opponent list.
		if(level < _opponentList.Count)
		{
			return _opponentList[level];
		}else
		{
			//create one	
			BeanOpponent opponent = new BeanOpponent();
			opponent.uid = "testnpc001";
			opponent.playerName = "testnpc1";
			var testTeam = GameUser.inst.modelMonster.getTeam(1);
			// Copies team 1's leader, spirit type and every monster, with the spirit level fixed
			// at 1.
			opponent.leaderId = testTeam.leaderId;
			opponent.spirit = new VALRARIX.BeanSpirit();
			opponent.spirit.typeId = testTeam.spiritId;
			opponent.spirit.level = 1;
			for(int i=0;i<testTeam.monsterIdList.Count;i++)
			{
				var monster = GameUser.inst.modelMonster.getMonster(testTeam.monsterIdList[i]);
				opponent.team.Add(monster.createVALRARIXMonster());
			}

			return new PvpOpponent( opponent);
		}
	}

	public int getMonsterHP(int id)
	{
		if(_monsterHPMap.ContainsKey(id))
		{
			return _monsterHPMap[id];
		}
		// A value of -1 means no HP was saved for this monster.
		return -1;
	}

}

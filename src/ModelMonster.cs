/*
 * Holds the player's monsters, jewels, saved team slots and per-mode battle teams. initWithUser
 * loads them from the user bean, and local actions such as deleting, fusing or selling keep them
 * up to date. Saved teams refer to monsters by id in allMap, and battle teams refer to saved teams
 * by slot. So monsters are loaded before teams, and are removed from teams before leaving allMap.
 * Team changes collect in dirty flags and reach the server through saveTeam.
 */
using System;
using System.Collections.Generic;
using VALRARIX;
using PB;

public class ModelMonster
{
	private Dictionary<int, BeanBattleTeam> _battleTeam;
	private Dictionary<int,BeanSavedTeam> _savedTeamMap;
	private List<int> _monsterReachLv30;

	public Dictionary<int, BeanMonster> allMap { get ; private set;}
	public List<BeanJewel> inventoryJewelList { get; private set ;}
	public SortedDictionary<int,BeanJewel> inventoryJewel { get;  private set; }
	public List<MaxLevelMonster> maxLevelMonsterList  = new List<MaxLevelMonster>();

	public int monsterCapacity { get; private set; }
	public int jewelCapacity  { get; private set; }

	public ModelMonster()
	{
	}
		
	public void initWithUser(BeanUser user)
	{
		_battleTeam = new Dictionary<int, BeanBattleTeam>();
		_savedTeamMap = new Dictionary<int, BeanSavedTeam>();
		allMap = new Dictionary<int, BeanMonster>();
		inventoryJewel = new SortedDictionary<int, BeanJewel>();
		inventoryJewelList = new List<BeanJewel>();
		_monsterReachLv30 = new List<int>();
		// Type ids that have already reached level 30, used to choose first-time or repeat rewards
		// in addMaxLevelMonster.
		_monsterReachLv30.InsertRange(0, user.monsterMaxlevel);

		foreach (VALRARIX.BeanMonster monsterServerBean in user.monsters)
		{
			BeanMonster monster = new BeanMonster();
			monster.init(monsterServerBean);
			monster.checkLevelUp();
			monster.clearNew();
			allMap.Add(monsterServerBean.id, monster);

		}

		//队伍
		List<BeanTeam> teamList = user.battleTeam;
		// Saved teams drop members they can't find through GameUser.inst.modelMonster, so allMap
		// is filled before this loop.
		foreach (BeanTeam team in teamList)
		{
			BeanSavedTeam savedTeam = new BeanSavedTeam(team);
			_savedTeamMap.Add(savedTeam.teamSlot, savedTeam);	
		}

		//战斗数据
		foreach (BeanTeamGroup beanTeamGroup in user.battleTeamGroup)
		{
			// Built after the saved teams, because BeanBattleTeam fetches its slot with
			// getSavedTeam, which would otherwise create an empty slot.
			BeanBattleTeam team = new BeanBattleTeam(beanTeamGroup.teamUse, beanTeamGroup.teamSave);
			_battleTeam.Add(team.teamType, team);
		}

		// Comes last because jewels worn by a monster are attached through allMap.
		addJewel(user.jewels);
	}

	public void deleteMonster(int monsterId)
	{
		// Teams are cleared first because removeMonster looks up the monster's type id, which
		// needs the monster still in allMap.
		foreach(BeanSavedTeam team in _savedTeamMap.Values)
		{
			team.removeMonster(monsterId);
		}
		allMap.Remove(monsterId);
	}

	public Boolean isReachLv30Before(int typeId)
	{
		return _monsterReachLv30.Contains(typeId);
	}

	public void markReachLv30(int typeId)
	{
		if(!isReachLv30Before(typeId))
		{
			_monsterReachLv30.Add(typeId);
		}
	}

	public BeanMonster addMonster(int typeId, int id, int star)
	{
		BeanMonster monster = new BeanMonster();
		monster.init(createMonsterServerBean(typeId, id, star));
		addMonster(monster);
		return monster;
	}

	public void combine(int id1, int id2, Action<BeanMonster> onSuccess)
	{
		// Runs on the server reply: both fused monsters are deleted, and the first reward entry is
		// added as the new monster.
		Action<RpcSuccessParam> callback = (RpcSuccessParam response) =>
		{
			var result = response.getBean<ResponseMonsterReward>();
			deleteMonster(id1);
			deleteMonster(id2);
			var monster = addMonster(result.monsterReward [0].typeId,
				result.monsterReward [0].id, result.monsterReward [0].star);
			if (onSuccess != null)
			{
				onSuccess(monster);
				// The event is dispatched only when a success handler was passed; the quest update
				// below runs either way.
				GameEventListener.inst.dispatchEvent(111, null);
			}
			GameUser.inst.modelQuest.onFuseNewMonster(result.monsterReward [0].star);
		};
		// The fuse cost, chosen by the first monster's star, is deducted locally before the
		// request is sent.
		GameUser.inst.property.sub(GamePropertyPool.inst.beanData.configMonsterEatXP.getFuseCost(getMonster(id1).star), ItemPurpose.COMBINE);
		RpcCommandLevelUpStarRandom command = new RpcCommandLevelUpStarRandom(id1, id2, callback);
		command.execute();
	}

	public BeanBattleTeam getTeam(int teamType)
	{
		if (!_battleTeam.ContainsKey(teamType))
		{
			BeanBattleTeam team = new BeanBattleTeam(teamType, 1);
			_battleTeam.Add(teamType, team);
		}
		return _battleTeam [teamType];
	}

	public BeanSavedTeam getSavedTeam(int saveType)
	{
		if (!_savedTeamMap.ContainsKey(saveType))
		{
			// A missing slot is created empty and stored, so later calls return the same instance.
			BeanSavedTeam savedTeam = new BeanSavedTeam();
			savedTeam.teamSlot = saveType;
			_savedTeamMap.Add(saveType, savedTeam);
		}
		return _savedTeamMap [saveType];
	}

	public bool isInBattleTeam(int id)
	{
		foreach (BeanSavedTeam team in _savedTeamMap.Values)
		{
			if (team.monsterIdList.IndexOf(id) != -1)
			{
				return true;
			}
		}
		return false;
	}


	public void saveTeam(int teamType)
	{
		foreach (BeanSavedTeam team in _savedTeamMap.Values)
		{
			team.save();	
		}
		if (teamType > 0)
		{
			// A teamType of zero or less saves only the saved slots; otherwise getTeam may create
			// the mode's team before saving it.
			getTeam(teamType).save();
		}
	}

	public BeanMonster getMonster(int id)
	{
		if (allMap.ContainsKey(id))
		{
			return allMap [id];
		}
		return null;
	}

	public void checkCurrentTeamLevelup(BeanBattleTeam team)
	{
		foreach (int id in team.team.monsterIdList)
		{
			BeanMonster monster = getMonster(id);
			if (monster != null)
			{
				monster.checkLevelUp();
			}
		}
	}

	/* jewel start */
	public BeanJewel getInventoryJewel(int id)
	{
		if(inventoryJewel.ContainsKey(id))
		{
			return inventoryJewel[id];
		}
		return null;
	}

	public void sellJewel(BeanJewel jewel)
	{
		// Slot and monster ids are read before the jewel is detached, so the sell request gets
		// them as they were.
		int orinalSlotId = jewel.slotId;
		int orinalMonsterId = jewel.monsterId;
		if (jewel.monsterId > 0)
		{
			// Worn jewels leave their monster, and unworn ones leave the inventory map and list.
			// The sell price for the star is credited locally before the request.
			allMap [jewel.monsterId].removeJewel(jewel);// on monster
		}
		else
		{	//in backpack
			removeInventoryJewel(jewel.id);
		}
		GameUser.inst.property.addReward(UtilJewel.getSellPrice(jewel.star), ItemPurpose.SELL_EQUIP);
		RpcCommandJewelSell command = new RpcCommandJewelSell(jewel.id, orinalSlotId, orinalMonsterId);
		command.execute();
	}

	public void removeInventoryJewel(int id)
	{
		// The id must be in the inventory map or the lookup throws; the list and the map are
		// updated together.
		inventoryJewelList.Remove(inventoryJewel[id]);
		inventoryJewel.Remove(id);
	}

	public void addInventoryJewel(BeanJewel jewel)
	{
		// The map is ordered by id while the list keeps insertion order; an id already present
		// makes Add throw.
		inventoryJewel.Add(jewel.id, jewel);
		inventoryJewelList.Add(jewel);
	}

	public void addJewel(List<VALRARIX.BeanJewel> jewels)
	{
		foreach(VALRARIX.BeanJewel jewel in jewels)
		{
			addJewel(jewel);	
		}
	}
	/** 重新挂载装备 */
	public void onJewelEquip(BeanJewel jewel)
	{
		removeInventoryJewel(jewel.id);
	}
	/** 卸下来装备 */
	public void onJewelTakeOff(BeanJewel jewel)
	{
		addInventoryJewel(jewel);
	}

	/* jewel end */
	public void addJewel(VALRARIX.BeanJewel serverBean)
	{
		addJewel(serverBean.id, serverBean.typeId, serverBean.monsterId, serverBean.power);
	}

	public void addJewel(int id, int typeId, int monsterId, int power)
	{	//info
		BeanJewel jewel = new BeanJewel();
		jewel.init(id, typeId, power);
		// A jewel whose monster isn't in allMap is dropped, neither worn nor put in the inventory.
		if (monsterId > 0)
		{
			if (allMap.ContainsKey(monsterId))
			{
				allMap [monsterId].initMonsterJewel(jewel);
			}
		}
		else
		{
			addInventoryJewel(jewel);
		}
	}

	private void addMonster(BeanMonster monster)
	{
		allMap [monster.id] = monster;
	}

	public void addMaxLevelMonster(int typeId)
	{
		// A type that reached level 30 before gets the repeat reward count. The first time gets
		// the full reward count and the type is marked, so later calls pay the repeat count.
		if (isReachLv30Before(typeId))
		{
			maxLevelMonsterList.Add(new MaxLevelMonster(typeId, GamePropertyPool.inst.beanData.beanGlobal.rewardMonsterReachLvl30Repeat.count));
		}
		else
		{
			maxLevelMonsterList.Add(new MaxLevelMonster(typeId, GamePropertyPool.inst.beanData.beanGlobal.rewardMonsterReachLvl30.count));
			markReachLv30(typeId);
		}
	}

	public void clearMaxLevelMonster()
	{
		maxLevelMonsterList.Clear();
	}

	public List<PropertyItemBean> getUpgradeJewelCost(BeanJewel jewel)
	{
		return null;
	}

	public void summmonMonster(int id)
	{
	}

	public static VALRARIX.BeanMonster createMonsterServerBean(int typeId, int id = 0, int star = 1, int level = 1, int power = 0, int evolutionLevel = 0)
	{
		VALRARIX.BeanMonster serverBean = new VALRARIX.BeanMonster();
		// An id of zero asks BeanMonster for the next id instead.
		if (id == 0)
		{
			id = BeanMonster.getNextMonsterId();
		}
		serverBean.id = id;
		serverBean.typeId = typeId;
		serverBean.star = star;
		serverBean.power = power;
		serverBean.evolutionLevel = evolutionLevel;
		serverBean.level = level;
		serverBean.xp = GamePropertyPool.inst.beanData.getMonsterXPForLevel(serverBean.level);
		ConfigMonster configMonster = GamePropertyPool.inst.beanData.configMonsterMap [typeId];
		// Adds five skills at level 1, in the fixed order skillAttack, specialAttack,
		// passiveAttack, aura and skillEx1, all read from the type's config.
		BeanMonsterSkill beanMonsterSkill = new BeanMonsterSkill();
		beanMonsterSkill.id = configMonster.skillAttack;
		beanMonsterSkill.level = 1;
		serverBean.monsterSkills.Add(beanMonsterSkill);

		beanMonsterSkill = new BeanMonsterSkill();
		beanMonsterSkill.id = configMonster.specialAttack;
		beanMonsterSkill.level = 1;
		serverBean.monsterSkills.Add(beanMonsterSkill);

		beanMonsterSkill = new BeanMonsterSkill();
		beanMonsterSkill.id = configMonster.passiveAttack;
		beanMonsterSkill.level = 1;
		serverBean.monsterSkills.Add(beanMonsterSkill);

		beanMonsterSkill = new BeanMonsterSkill();
		beanMonsterSkill.id = configMonster.aura;
		beanMonsterSkill.level = 1;
		serverBean.monsterSkills.Add(beanMonsterSkill); 

		beanMonsterSkill = new BeanMonsterSkill();
		beanMonsterSkill.id = configMonster.skillEx1;
		beanMonsterSkill.level = 1;
		serverBean.monsterSkills.Add(beanMonsterSkill);

		// Adds two empty jewel slots, indexed 1 and 2.
		for (int i = 1; i <= 2; i++)
		{
			BeanMonsterSlot slot = new BeanMonsterSlot();
			slot.index = i;
			slot.jewelId = 0;
			serverBean.monsterSlots.Add(slot);
		}
		return serverBean;
	}
}

/*
 * Holds one monster's state (identity, level, XP, power, stars, evolution, skills and jewel slots)
 * and applies the growth actions to it. Most actions are guarded by a can… check. They then change
 * local fields, recompute stats through calcPropertyDynamic from a table keyed by type, level,
 * star and powerLevel, send a matching RPC command and dispatch a game event. Monsters built
 * through init keep the server bean, which supplies skill levels and unlocked jewel slots; those
 * built directly through initWithLevel use the monster level instead. A jewel slot counts as
 * unlocked when its index is a key in jewelMap, and a null value means the slot is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeanMonster
{
	public const int BOSS_NOT_BOSS = 0;
	public const int BOSS_TYPE_MAIN = 1;
	public const int BOSS_TYPE_GROUP = 2;

	/// <summary>
	/// XP cap for maxLimitLevel, refreshed by checkEvolveLevel; addXP clamps to it and canFeed
	/// compares against it.
	/// </summary>
	private int _maxLimitXP;

	/// <summary>
	/// Set only by init. When null, initSkill uses the monster level for skills and initWithLevel
	/// pre-opens no jewel slots; initMonsterJewel reads it, so init must have run first.
	/// </summary>
	private VALRARIX.BeanMonster _serverBean;

	//lock转换金币花费
	static private PB.PropertyItemBean _costSlot7;
	static private PB.PropertyItemBean _costSlot8;


	public int battleCoinOnBody = 0;

	/// <summary>
	/// When true, initWithLevel raises the shared id counter to at least this id, so
	/// getNextMonsterId never hands it out again; BeanVisit turns it off.
	/// </summary>
	public bool updateUniqueId = true;

	/// <summary>
	/// Pre-increments the shared counter, so a counter of 41 returns 42 and stays at 42.
	/// </summary>
	public static int getNextMonsterId()
	{
		return ++GameUser.modelStaticField.monsterUniqueId;
	}

	/// <summary>
	/// Only ever raises the counter; a lower or equal id leaves it unchanged.
	/// </summary>
	public static void updateMonsterId( int id )
	{
		if ( GameUser.modelStaticField.monsterUniqueId < id )
		{
			GameUser.modelStaticField.monsterUniqueId = id;
		}
	}

    /// <summary>
    /// jewelMap and jewelBoost are created here, before initWithLevel adds slot keys or
    /// updateJewelData sums into the boost.
    /// </summary>
    public BeanMonster()
    {
		jewelMap = new Dictionary<int, BeanJewel>();
		jewelBoost = new ConfigBoost();

		isNew = true;
    }

	public ConfigMonster configMonster { get; private set; }
    public int id { get; private set; }
    public int typeId { get { return configMonster.id; } }

	public int bossType { get; private set; }
	public float bossSpInc { get; private set; }
	public float hpRate { get; private set; }
	public float sizeScale { get; private set; }
	public float atkRate { get; private set; }

    public int level { get; private set; }
    public int evolLevel { get; private set; }
	public int power { get; private set; }
	/// <summary>
	/// power is capped at 500, so this runs from 0 to 5; power 250 gives 2 by integer division.
	/// </summary>
	public int powerLevel { get { return power / 100; } }
	public int star { get; private set; }
    public int xp { get; private set; }
	public int hp { get; private set; }
	public int attack { get; private set; }
	public int defense { get; private set; }
	public float critChance { get; private set; }
	public float critDmgMultiple { get; private set; }
	public float dodge { get; private set; }

	public float frontAdjust { get; set; }

	public bool isNew { get; private set; }
	public void clearNew()
	{
		isNew = false;
	}

	public ConfigBoost jewelBoost { get; private set; }

	/// <summary>
	/// Each evolution adds two levels, so evolLevel 3 gives 36; eatToEvolve stops at evolLevel 5,
	/// which gives 40.
	/// </summary>
	public int maxLimitLevel
	{
		get { return 30 + evolLevel * 2; }
	}

    public void init(VALRARIX.BeanMonster bean)
    {
        _serverBean = bean;
		// Clamps the server bean itself as well as the local copy, using the same 500 cap as
		// initWithLevel.
		_serverBean.power = Mathf.Min(_serverBean.power, 500);
        xp = _serverBean.xp;
		level = _serverBean.level;
        // Monsters from the server are set up as non-bosses here: boss type 0, full hp rate, no
        // boss bonus, and unit attack and size.
        initWithLevel(_serverBean.id, _serverBean.typeId, level, _serverBean.evolutionLevel, _serverBean.power, _serverBean.star, 0, 1f, 0f, 1f, 1f);
    }

	public List<BeanSkill> skillList { get; private set; }
	public Dictionary<int, BeanJewel> jewelMap { get; private set; }

	public void initWithLevel(int id, int typeId, int level, int evolLevel, int power, int star, int bossType, float hpRate, float bossSpInc, float atkRate, float sizeScale)
    {
        this.id = id;
        if (updateUniqueId) updateMonsterId(id);
        // Indexing throws KeyNotFoundException if typeId has no config entry.
        configMonster = GamePropertyPool.inst.beanData.configMonsterMap[typeId];
        this.evolLevel = evolLevel;
		this.level = level;
		// Must follow the evolLevel assignment, because the XP cap depends on maxLimitLevel.
		checkEvolveLevel();

		this.power = Mathf.Min(power, 500);
		this.star = star;
		this.bossType = bossType;
		this.bossSpInc = bossSpInc;
		this.hpRate = hpRate;
		frontAdjust = configMonster.frontAdjust;
		// Zero is treated as unset, so the attack and size rates default to 1 while hpRate and
		// bossSpInc keep zero.
		if (atkRate == 0) atkRate = 1f;
		this.atkRate = atkRate;
		if (sizeScale == 0) sizeScale = 1f;
		this.sizeScale = sizeScale;
		
		// Needs typeId, level, star and power already set, because the stat table is keyed by
		// them.
		calcPropertyDynamic();
		initSkill();
		if (_serverBean != null)
		{
			// Each server slot gets a null entry, which marks it unlocked but empty;
			// initMonsterJewel later puts jewels into these entries.
			foreach (VALRARIX.BeanMonsterSlot slot in _serverBean.monsterSlots)
			{
				jewelMap[slot.index] = null;
			}
		}
    }

	void checkEvolveLevel()
	{
		_maxLimitXP = GamePropertyPool.inst.beanData.getMonsterXPForLevel(maxLimitLevel);
	}

	#region eat next small monster to powerUP

	/// <summary>
	/// Each accepted id adds table power based on both monsters' stars, and that monster is deleted
	/// with its own RPC. Once power reaches 500, canEatToPowerUp rejects the remaining ids, so they
	/// are kept. Stats and the daily quest update only if powerLevel rose: 180 plus 30 gives 210, a
	/// gain of 1.
	/// </summary>
	public void eatToPowerUp(int[] idList)
	{
		int powerLevelOld = this.powerLevel;

		foreach (int id in idList)
		{
			if (canEatToPowerUp(id))
			{
				ModelMonster model = GameUser.inst.modelMonster;
				// Reads the eaten monster's star before deleteMonster removes it.
				int getP = GamePropertyPool.inst.beanData.configMonsterEatXP.getXP(star, model.getMonster(id).star);
				power += getP;
				power = Mathf.Min(power, 500);
				if (power >= 500) GameUser.inst.modelQuest.onMonsterPowUpMax(star);

				model.deleteMonster(id);
				RpcCommandEatSmallMonster rpc = new RpcCommandEatSmallMonster(this.id, id);
				rpc.execute();

				GameEventListener.inst.dispatchEvent((int)GameEvent.TUTORIAL_EAT_TO_POWERUP, null);
			}
		}

		int gain = powerLevel - powerLevelOld;
		if (gain > 0)
		{
			GameUser.inst.modelQuest.onPowerUpMonster(gain);//DAILY TASK !!!!!!
			calcPropertyDynamic();
		}
	}

	public bool isMaxPowerLevel()
	{
		return power >= 500;
	}

	public bool canBeEatToPowerUP()
	{
		return !isMaxStar();
	}

	/// <summary>
	/// Returns true only when this monster is under the 500 power cap and the target is below six
	/// stars.
	/// </summary>
	public bool canEatToPowerUp(int id)
	{
		if (!isMaxPowerLevel())
		{
			BeanMonster targetMon = GameUser.inst.modelMonster.getMonster(id);
			if (!targetMon.isMaxStar())
			{
				return true;
			}    
		}
		return false;
	}

	/// <summary>
	/// Recomputes stats for the new level without touching XP or sending an RPC.
	/// </summary>
	public void setLevel(int level)
	{
		this.level = level;
		calcPropertyDynamic();
	}

	#endregion

	#region eat another monster to combine

	/// <summary>
	/// Combining needs fewer than six stars, level 30 or more and full power.
	/// </summary>
	public bool canCombine()
	{
		if (isMaxStar()) return false;
		return isReachLevelNormalMax() && isMaxPowerLevel();
	}

	public bool canCombineWith(int id)
	{
		BeanMonster targetMon = GameUser.inst.modelMonster.getMonster(id);
		return canCombine() && targetMon.star == this.star && targetMon.canCombine();
	}



	#endregion

	#region 宝石
	/// <summary>
	/// Scans slots 1 through 8 and returns the first one without a jewelMap key, or -1 when all
	/// eight have keys.
	/// </summary>
	public int getNextJewelLockSlotId()
	{
		for (int i = 1; i < 9; i++)
		{
			if (!isJewelSlotUnlocked(i))
			{
				return i;
			}
		}
		return -1;
	}

	public bool isJewelSlotUnlocked(int slotId)
	{
		return jewelMap.ContainsKey(slotId);
	}
	
	/// <summary>
	/// Checks only the highest configured slot, not each lower one.
	/// </summary>
	public bool isAllJewelSlotUnlocked()
	{
		return isJewelSlotUnlocked(getMaxJewelSlot());
	}

	public int getMaxJewelSlot()
	{
		return GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;
	}

	public void equipJewel(BeanJewel jewel, int slotId)
	{
		// addJewel runs first so that jewel.slotId holds the new slot when the RPC reads it.
		addJewel(jewel, slotId);
		GameUser.inst.modelMonster.onJewelEquip(jewel);

		RpcCommandJewelPutToMonster rpc = new RpcCommandJewelPutToMonster(jewel.id, jewel.slotId, id);
		rpc.execute();

		TutorialScript.trySkipMiniTutorial(1);
		GameEventListener.inst.dispatchEvent((int)GameEvent.EQUIP_JEWEL, null);
	}

	public void takeOffJewel(BeanJewel jewel)
	{
		// Captured before removeJewel, which passes 0, 0 to jewel.setMonster.
		int jewelSlot = jewel.slotId;
		removeJewel(jewel);
		GameUser.inst.modelMonster.onJewelTakeOff(jewel);

		RpcCommandJewelTakeOff rpc = new RpcCommandJewelTakeOff(jewelSlot, id);
		rpc.execute();
	}

	/// <summary>
	/// Finds the server slot that holds this jewel's id; with no match, the jewel goes into slot 0.
	/// </summary>
	public void initMonsterJewel(BeanJewel jewel)
	{
		int slotId = 0;
		foreach (VALRARIX.BeanMonsterSlot slot in _serverBean.monsterSlots)
		{
			if (slot.jewelId == jewel.id)
			{
				slotId = slot.index;
				break;
			}
		}
		addJewel(jewel, slotId);
	}

	/// <summary>
	/// Overwrites whatever the slot held, then rebuilds the total boost.
	/// </summary>
	void addJewel(BeanJewel jewel, int slotId)
	{
		jewelMap[slotId] = jewel;
		jewel.setMonster(id, slotId);

		updateJewelData();
	}

	/// <summary>
	/// Sets the slot to null instead of removing the key, so the slot stays unlocked.
	/// </summary>
	public void removeJewel(BeanJewel jewel)
	{
		jewelMap[jewel.slotId] = null;
		jewel.setMonster(0, 0);

		updateJewelData();
	}

	/// <summary>
	/// Rebuilds the sum from zero each time and skips empty slots, so repeated calls do not double
	/// count.
	/// </summary>
	void updateJewelData()
	{
		jewelBoost.clear();
		foreach (BeanJewel each in jewelMap.Values)
		{
			if (each != null)
			{
				jewelBoost.add(each.totalEffect);
			}
		}
	}
	#endregion

	#region isMaxStarUnlockJewel 吸取同名6星解锁6,7,8宝石槽
	/// <summary>
	/// Only six-star monsters qualify, and only while some slot listed in
	/// ConfigJewel.Slot_unlock_by_monster is still locked.
	/// </summary>
	public bool canEatToUnlockJewel()
	{
		if (isMaxStar())
		{
			for (int i = 0; i < ConfigJewel.Slot_unlock_by_monster.Length; i++)
			{
				if (!isJewelSlotUnlocked(ConfigJewel.Slot_unlock_by_monster[i]))
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool canEatToUnlockJewel(int id)
	{
		BeanMonster targetMon = GameUser.inst.modelMonster.getMonster(id);
		
		// The target must have the same star and the same type.
		return canEatToUnlockJewel() && targetMon.star == star && targetMon.typeId == typeId;
	}

	public void eatToUnlockJewel(int id)
	{
		if (canEatToUnlockJewel(id))
		{
			// Picks the first locked slot in the configured list order.
			int nextSlot = 0;
			
			for (int i = 0; i < ConfigJewel.Slot_unlock_by_monster.Length; i++)
			{
				if (!isJewelSlotUnlocked(ConfigJewel.Slot_unlock_by_monster[i]))
				{
					nextSlot = ConfigJewel.Slot_unlock_by_monster[i];
					break;
				}
			}
			
			// Adding the key with a null value is what unlocks the slot.
			jewelMap[nextSlot] = null;

			GameUser.inst.modelMonster.deleteMonster(id);

			GameUser.inst.property.sub(GamePropertyPool.inst.beanData.configMonsterEatXP.getEat6StarSlotCost(),
			                           ItemPurpose.EAT_UNLOCK);

			RpcCommandEvolveMonster rpc = new RpcCommandEvolveMonster(this.id, id);
			rpc.execute();

			GameEventListener.inst.dispatchEvent((int)GameEvent.UPDATE_JEWEL, null);
		}
	}

	/// <summary>
	/// Unlocks slot 5 specifically and deducts the global cost once; does nothing if slot 5 is
	/// already open.
	/// </summary>
	public void unlockGemsSlot()//gems
	{
		if (!isJewelSlotUnlocked(5))
		{
			jewelMap[5] = null;

			GameUser.inst.property.sub(GamePropertyPool.inst.beanData.beanGlobal.costToUnlockJewelSlot,
			                           ItemPurpose.UNLOCK_SLOT);

			RpcCommandJewlUnlockMonsterSlot rpc = new RpcCommandJewlUnlockMonsterSlot(this.id);
			rpc.execute();

			GameEventListener.inst.dispatchEvent((int)GameEvent.UPDATE_JEWEL, null);
		}
	}
	#endregion

	#region skill

	/// <summary>
	/// Builds six skills at indices 0 to 5. The normal attack gets level 0. The next four take
	/// server skill levels from monsterSkills entries 0 to 3, or the monster level when there is no
	/// server bean. skillEx1 always takes the monster level.
	/// </summary>
	void initSkill()
	{
		skillList = new List<BeanSkill>();

		BeanSkill skill = new BeanSkill();
		skill.init(this, configMonster.normalAttack, 0, 0);
		skillList.Add(skill);

		int skillLevel = _serverBean == null ? level : _serverBean.monsterSkills[0].level;
		skill = new BeanSkill();
		skill.init(this, configMonster.skillAttack, 1, skillLevel);
		skillList.Add(skill);

		skillLevel = _serverBean == null ? level : _serverBean.monsterSkills[1].level;
		skill = new BeanSkill();
		skill.init(this, configMonster.specialAttack, 2, skillLevel);
		skillList.Add(skill);

		skillLevel = _serverBean == null ? level : _serverBean.monsterSkills[2].level;
		skill = new BeanSkill();
		skill.init(this, configMonster.passiveAttack, 3, skillLevel);
		skillList.Add(skill);

		skillLevel = _serverBean == null ? level : _serverBean.monsterSkills[3].level;
		skill = new BeanSkill();
		skill.init(this, configMonster.aura, 4, skillLevel);
		skillList.Add(skill);

		skillLevel = level;
		skill = new BeanSkill();
		skill.init(this, configMonster.skillEx1, 5, skillLevel);
		skillList.Add(skill);
	}

	#endregion

	/// <summary>
	/// Overwrites the six base stats from the table; jewelBoost is kept separately and not added
	/// here.
	/// </summary>
	void calcPropertyDynamic()
	{
		BeanMonsterLevelDynamic monsterLevelDynamic = GamePropertyPool.inst.beanData.getMonsterDynamicProperty(typeId, level, star, powerLevel);
		
		hp = monsterLevelDynamic.hp;
		attack = monsterLevelDynamic.attack;
		defense = monsterLevelDynamic.defense;
		critChance = monsterLevelDynamic.critchance;
		critDmgMultiple = monsterLevelDynamic.critDmgMultiple;
		dodge = monsterLevelDynamic.dodge;
	}

	public int maxLimitXP { get { return _maxLimitXP; } }

	/// <summary>
	/// Skipped for ids of 0 or less and at level 40 or above. The level is read from the XP table
	/// and only goes up. The max-level record and quest fire only when the new level is exactly 30,
	/// while LEVEL_UP_MAX is dispatched on any gain.
	/// </summary>
	public void checkLevelUp()
	{
		if (id <= 0) return;
		if (level >= 40) return;
		
		int nextLvl = GamePropertyPool.inst.beanData.getMonsterLevel(xp);
		if (nextLvl > level)
		{
			level = nextLvl;
			calcPropertyDynamic();

			RpcCommandLevelUpMonsterLevel rpc = new RpcCommandLevelUpMonsterLevel(id, level);
			rpc.execute();

			if (nextLvl == 30)
			{
				GameUser gameUser = GameUser.inst;
				gameUser.modelMonster.addMaxLevelMonster(typeId);
				gameUser.modelQuest.onMonsterLvUpMax(star);
			}

			GameEventListener.inst.dispatchEvent((int)GameEvent.LEVEL_UP_MAX, null);
		}
	}

	public bool isMaxLimitLevel()
	{
		return level >= maxLimitLevel;
	}

	public bool isReachLevelNormalMax()
	{
		return level >= 30;
	}

	public bool canFeed()
	{
		return xp < _maxLimitXP;
	}

	/// <summary>
	/// Clamps to the XP cap: with a cap of 900, xp 850 plus 100 leaves 900.
	/// </summary>
	public void addXP(int xp)
	{
		this.xp += xp;
		this.xp = Mathf.Min(this.xp, _maxLimitXP);
	}

	/// <summary>
	/// The RPC is sent first. The daily quest counts one feeding per call whatever count is, and
	/// the XP added is the food's exp times count, applied before the level check.
	/// </summary>
	public void eatFood(int foodId, int count)
	{
		RpcCommandEatFood rpc = new RpcCommandEatFood(id, foodId, count);
		rpc.execute();

		GameUser.inst.modelQuest.onFeedMonster(1);//DAILY TASK !!!!!!!!!!!!!!

		int exp = GamePropertyPool.inst.beanData.propertyFoodXPMap[foodId].exp * count;
		addXP(exp);

		checkLevelUp();
		GameEventListener.inst.dispatchEvent((int)GameEvent.FEED_FOOD_COMPLETED, null);
	}

	#region rank up
	public bool isMaxStarInTier()
	{
		// The last star of this monster's tier comes from config, and rank up stops once star
		// reaches it.
		int highestInTier = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(configMonster.tier);
		return star >= highestInTier;
	}

	public bool isMaxStar()
	{
		return star >= 6;
	}

	public bool canRankUp()
	{
		return !isMaxStarInTier() && isMaxPowerLevel() && isReachLevelNormalMax();
	}

	/// <summary>
	/// A rank up raises star by one and resets xp, evolLevel and power, and sets level back to 1,
	/// so the monster must grow again.
	/// </summary>
	public void rankUp()
	{
		if (canRankUp())
		{
			star += 1;
			
			xp = 0;
			level = 1;
			evolLevel = 0;
			power = 0;

			calcPropertyDynamic();

			RpcCommandLevelUpMonsterStar rpc = new RpcCommandLevelUpMonsterStar(id);
			rpc.execute();

			GameUser.inst.modelQuest.onRankUpMonster(star);

			GameEventListener.inst.dispatchEvent((int)GameEvent.RANK_UP, null);
		}
	}
	#endregion

	#region 吸取满30级满星进化

	/// <summary>
	/// Evolving requires six stars, level 30 or more, and evolLevel below 5.
	/// </summary>
	public bool canEatToEvolve()
	{
		return isMaxStar() && isReachLevelNormalMax() && !isMaxEvolLevel();
	}

	public bool canEatToEvolve(int id)
	{
		BeanMonster targetMon = GameUser.inst.modelMonster.getMonster(id);

		return canEatToEvolve() && targetMon.typeId == typeId && targetMon.star == star;
	}

	public void eatToEvolve(int id)
	{
		if (canEatToEvolve(id))
		{
			GameUser.inst.modelMonster.deleteMonster(id);

			// checkEvolveLevel runs after the increment, so the XP cap follows the two extra
			// levels.
			++evolLevel;
			checkEvolveLevel();
			calcPropertyDynamic();

			GameUser.inst.property.sub(GamePropertyPool.inst.beanData.configMonsterEatXP.getEat6StarEvolveCost(),
			                           ItemPurpose.EAT_EVOLVE);

			RpcCommandEvolveMonster rpc = new RpcCommandEvolveMonster(this.id, id);
			rpc.execute();

			GameEventListener.inst.dispatchEvent((int)GameEvent.MONSTER_EVOLVE, null);
		}
	}

	public bool isMaxEvolLevel()
	{
		return evolLevel >= 5;
	}

	#endregion

	#region skill
	/// <summary>
	/// slotId indexes skillList directly, from 0 to 5.
	/// </summary>
	public void levelUpSkill(int slotId)
	{
		skillList[slotId].levelUp();
	}
	#endregion

	/// <summary>
	/// Converts back to a server bean; the skill loop starts at 1, leaving out the normal attack.
	/// </summary>
	public VALRARIX.BeanMonster createVALRARIXMonster()
	{
		VALRARIX.BeanMonster bean = new VALRARIX.BeanMonster();
		bean.id = id;
		bean.typeId = typeId;
		bean.xp = xp;
		bean.level = level;
		bean.star = star;
		bean.evolutionLevel = evolLevel;

		for (int i = 1; i < skillList.Count; i++)
		{
			VALRARIX.BeanMonsterSkill skill = new VALRARIX.BeanMonsterSkill();
			skill.id = skillList[i].id;
			skill.level = skillList[i].level;
			bean.monsterSkills.Add(skill);
		}
		return bean;
	}
}

/// <summary>
/// Stat row returned by the monster table lookup and copied field by field in calcPropertyDynamic.
/// </summary>
public class BeanMonsterLevelDynamic
{
	public int hp;
	public int attack;
	public int defense;
	public float critchance;
	public float critDmgMultiple;
	public float dodge;
}

public class BeanSkillDynamic
{
	public float dmgRate;
}

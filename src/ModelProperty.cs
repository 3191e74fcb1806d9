/*
 * Holds the player's inventory, built once from the server's user snapshot, and applies reward
 * grants and cost deductions to it. Every item is stored in inventoryItem by id, and food and
 * essence entries are mirrored into sorted maps that hold the same bean objects, so a count change
 * shows in both places. Energy, tower tickets and PVP tickets go through ModelEnergy objects built
 * around their inventory beans. Each grant or deduction is reported to analytics, and adding user
 * XP runs a level-up check that grants diamonds and notifies the server for every level gained.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;
using VALRARIX;

public class ModelProperty
{
    /// <summary>
    /// The same bean stored under USER_XP, so grants that add to inventoryItem[USER_XP].count are
    /// seen here when checkLevelUp reads it.
    /// </summary>
    private PropertyItemBean _beanXP;

    /// <summary>
    /// Order matters: timed beans must exist before their ModelEnergy wraps them, and _beanXP and
    /// level must be set before checkLevelUp runs.
    /// </summary>
    public ModelProperty(BeanUser user)
    {
        inventoryItem = new Dictionary<int, PropertyItemBean>();
        inventoryFood = new SortedDictionary<int, PropertyItemBean>();
        inventoryEssence = new SortedDictionary<int, PropertyItemBean>();

        linkedNetworks = new HashSet<NetworkId>();
        foreach (int networkId in user.linkedNetworks)
        {
            linkedNetworks.Add((NetworkId)networkId);
        }


        addItem((int)ItemID.GOLD, user.gold);
        addItem((int)ItemID.GEM, user.gems);
        addItem((int)ItemID.HONOR, user.honor);

        for (int i = 0; i < user.energy.Count; ++i)
        {
            int id = user.energy[i].id;
            addItem(id, user.energy[i].count);
            // getBean returns the bean just stored, so the ModelEnergy and inventoryItem share one
            // object for this resource.
            if(id == (int) ItemID.ENERGY)
            {
                energy = new ModelEnergy(getBean(id),user.energy[i].lastUpdateTime);
            }
            else if(id == (int) ItemID.TOWER_TICKET)
            {
                towerTicket = new ModelEnergy(getBean(id), user.energy[i].lastUpdateTime);
            }
            else if(id == (int) ItemID.PVP_TICKET)
            {
                pvpEnergy = new ModelEnergy(getBean(id), user.energy[i].lastUpdateTime);
            }
        }

        _beanXP = addItem((int)ItemID.USER_XP, user.xp);

        foreach (BeanItem item in user.inventoryItems)
        {
            addItem(item.id, item.number);
        }

        // Level comes from the server first so checkLevelUp rewards only levels beyond it; if the
        // XP maps to level 5 and the stored level is 3, levels 4 and 5 are each rewarded.
        level = user.level;
        checkLevelUp();
    }

    public int level { get; private set;}

    public int xp
    {
        // Throws KeyNotFoundException if the USER_XP entry is absent.
        get { return inventoryItem[(int)ItemID.USER_XP].count; }
    }

    public HashSet<NetworkId> linkedNetworks { get ; private set;}

    public Dictionary<int,PropertyItemBean> inventoryItem { get ; private set;}
    public SortedDictionary<int, PropertyItemBean> inventoryFood { get; private set; }
    public SortedDictionary<int, PropertyItemBean> inventoryEssence { get; private set; }

    public ModelEnergy energy
    {
        get; private set;
    }

    public ModelEnergy towerTicket
    {
        get; private set;
    }

    public ModelEnergy pvpEnergy
    {
        get; private set;
    }

    /// <summary>
    /// Returns null for any id other than the three timed resources.
    /// </summary>
    public ModelEnergy getEnergy(int id)
    {
        if(id == (int) ItemID.ENERGY)
        {
            return energy;
        }
        else if(id == (int) ItemID.PVP_TICKET)
        {
            return pvpEnergy;
        }
        else if(id == (int) ItemID.TOWER_TICKET)
        {
            return towerTicket;
        }
        return null;
    }

    /// <summary>
    /// Each of the three wrappers is set only when user.energy contained its id; these calls assume
    /// all three exist.
    /// </summary>
    public void updateEnergy()
    {
        energy.update();
        towerTicket.update();
        pvpEnergy.update();
    }

    public void addReward(List<BeanItem> rewards, ItemPurpose purpose)
    {
        foreach(BeanItem item in rewards)
        {
            addReward(item.id, item.number, purpose);
        }
    }

    public void addReward(List<PropertyItemBean> rewards, ItemPurpose purpose)
    {
        foreach (PropertyItemBean item in rewards)
        {
            addReward(item, purpose);
        }
    }

    public void addReward(PropertyItemBean reward,ItemPurpose purpose)
    {
        addReward(reward.id, reward.count, purpose);
    }

    /// <summary>
    /// Chooses the target by id: EXP goes to the current battle team's monsters, spirit-type ids go
    /// to the spirit model, the three timed ids go to their ModelEnergy, and everything else is
    /// added to inventory. EXP and spirit grants change no inventory count.
    /// </summary>
    public void addReward(int id, int count, ItemPurpose purpose)
    {
        // Stays -1 for EXP and spirit grants, and that is the value analytics receives for them.
        int current = -1;
        int itemType = IDToType.getType(id);
        if (id == (int)ItemID.EXP)
        {
            ModelMonster modelMonster = GameUser.inst.modelMonster;
            List<int> idList = GameData.getInst().battleStatus.currentTeam.monsterIdList;
            for (int i = 0; i < idList.Count; ++i)
            {
                // Every monster in the current team gets the full count; it is not split between
                // them.
                modelMonster.getMonster(idList[i]).addXP(count);
            }
        }
        else if(itemType == (int) ItemType.SPIRIT)
        {
            GameUser.inst.modelSpirit.addSpirit(id);	
        }
        else if (id == (int)ItemID.ENERGY)
        {
            current = energy.addEnergy(count);
        }
        else if (id == (int)ItemID.TOWER_TICKET)
        {
            current = towerTicket.addEnergy(count);
        }
        else if (id == (int)ItemID.PVP_TICKET)
        {
            current = pvpEnergy.addEnergy(count);
        }
        else if (!inventoryItem.ContainsKey(id))
        {
            current = addItem(id, count).count;
        }
        else
        {
            // Changing the bean in place also updates the food or essence map entry, since both
            // maps hold the same object.
            inventoryItem[id].count += count;
            current = inventoryItem[id].count;  
        }

        MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackItemCountUpdated(purpose,id,count,current);

        // Runs after the count has changed, so the new XP total decides the level.
        if (id == (int)ItemID.USER_XP)
        {
            checkLevelUp();	
        }
    }

    /// <summary>
    /// Nothing checks that the amount is available; callers use isEnough first. A non-timed id with
    /// no inventory entry throws KeyNotFoundException at the lookup below.
    /// </summary>
    public void sub(int id, int count, ItemPurpose purpose)
    {
        int current = -1;
        if (id == (int)ItemID.ENERGY)
        {
            current = energy.subEnergy(count);
        }
        else if (id == (int)ItemID.TOWER_TICKET)
        {
            current = towerTicket.subEnergy(count);
        }
        else if (id == (int)ItemID.PVP_TICKET)
        {
            current = pvpEnergy.subEnergy(count);
        }
        else
        {
            PropertyItemBean bean = inventoryItem[id];
            bean.count -= count;
            current = bean.count;
            // An item other than a currency at zero or below is dropped from all three maps, so
            // getCount then returns 0 rather than a negative count. Currencies keep their entry.
            if (bean.count <= 0 && id != (int)ItemID.GOLD && id != (int)ItemID.GEM && id != (int)ItemID.HONOR)
            {
                removeItem(id);
            }
        }

        // Analytics gets the negative delta and the count after the change, which can be below
        // zero for gold, gems and honor.
        MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackItemCountUpdated(purpose, id, -count, current);
    }

    public void sub(List<PropertyItemBean> costs, ItemPurpose purpose)
    {
        foreach(PropertyItemBean cost in costs)
        {
            sub(cost,purpose);
        }
    }

    public void sub(PropertyItemBean cost ,ItemPurpose purpose)
    {
        sub(cost.id, cost.count, purpose);
    }

    /// <summary>
    /// Unknown ids return 0 instead of throwing, so isEnough and getNeedList work for items never
    /// owned.
    /// </summary>
    public int getCount(int itemID)
    {
        if (inventoryItem.ContainsKey(itemID))
        {
            return inventoryItem[itemID].count;	
        }
        
        // Dungeon energy has no inventory entry; its count is the enter chance of the first open
        // dungeon, or 0 when none is open.
        if(itemID == (int) ItemID.DUNGEON_ENERGY)
        {
            List<BeanDungeon> dungeons = GameUser.inst.modelDungeon.getOpenDungeons();
            if (dungeons.Count > 0)
            {
                return dungeons[0].getEnterChance();
            }
            return 0;
        }
        
        return 0;

    }

    public bool isEnough(PropertyItemBean cost)
    {
        // For example, owning 30 against a cost of 50 gives -20, so the result is false.
        return getCount(cost.id) - cost.count >= 0;
    }

    /// <summary>
    /// Each entry is checked on its own and entries with the same id are not summed: owning 60
    /// passes two separate costs of 50.
    /// </summary>
    public bool isEnough(List<PropertyItemBean> costs)
    {
        foreach(PropertyItemBean cost in costs)
        {
            if(!isEnough(cost))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Records only the shortfall of each entry; a cost of 100 with 70 owned adds a bean for that
    /// id with count 30. Entries that are fully covered are left out.
    /// </summary>
    public ResourceCheckResult getNeedList(List<PropertyItemBean> cost)
    {
        ResourceCheckResult result = new ResourceCheckResult();
        for (int i = 0; i < cost.Count; ++i)
        {
            int need = cost[i].count - getCount(cost[i].id);
            if (need > 0)
            {
                result.notEnoughList.Add(new PropertyItemBean(cost[i].id, need));
            }
        }

        return result;
    }

    public PropertyItemBean getBean(int id)
    {
        // Throws for ids with no entry, unlike getCount.
        return inventoryItem[id];
    }

    //no checking below

    private PropertyItemBean addItem(int id, int count)
    {
        // Assignment replaces any existing bean for this id, discarding its count; accumulating
        // grants go through addReward instead.
        inventoryItem[id] = new PropertyItemBean(id, count);

        int itemType = IDToType.getType(id);
        if( itemType == (int) ItemType.FOOD)
        {
            inventoryFood[(int)id] = inventoryItem[id];
        }
        else if(itemType == (int) ItemType.ESSENCE)
        {
            inventoryEssence[(int)id] = inventoryItem[id];
        }
        return inventoryItem[id];
    }

    /// <summary>
    /// Mirrors addItem, so an item removed here also leaves the food or essence map.
    /// </summary>
    private void removeItem(int id)
    {
        inventoryItem.Remove(id);
        int itemType = IDToType.getType(id);
        if (itemType == (int)ItemType.FOOD)
        {
            inventoryFood.Remove(id);
        }
        else if (itemType == (int)ItemType.ESSENCE)
        {
            inventoryEssence.Remove(id);
        }
    }

    /// <summary>
    /// Steps one level at a time so each level reached gets its own diamond reward, server call and
    /// analytics event.
    /// </summary>
    private void checkLevelUp()
    {
        BeanGameProperty beanProperty = GamePropertyPool.inst.beanData;
        int newUserLevel = beanProperty.getUserLevel(_beanXP.count);
        if(newUserLevel > level)
        {
            for(int i=level+1;i<=newUserLevel;++i)
            {
                // Set before the reward so getUserLevelInfo reads the level just reached.
                level = i;
                // DIAMOND is not USER_XP, so this addReward does not re-enter checkLevelUp.
                addReward((int)ItemID.DIAMOND, beanProperty.getUserLevelInfo(level).diamondReward, ItemPurpose.LEVEL_UP);
                RpcCommandLevelUpUser rpc = new RpcCommandLevelUpUser(level);
                rpc.execute();
                MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackUserLevelup();
            }
            // Refreshed once after all levels are applied, and skipped when ViewMgr returns no
            // UIMainScene.
            UIMainScene uiMainScene = ViewMgr.Get<UIMainScene>();
            if(uiMainScene != null)
            {
                uiMainScene.updateButtonState();
            }
        }
    }
}

/// <summary>
/// Result of getNeedList; an empty notEnoughList means every entry was covered.
/// </summary>
public class ResourceCheckResult
{
    public List<PropertyItemBean> notEnoughList = new List<PropertyItemBean>();
}

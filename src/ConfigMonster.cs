/*
 * Holds monster config built from property rows. ConfigMonster wraps one PropertyMonsters row plus
 * its tier and computes the passive skill mode once in initFromProperty. copy re-runs that init on
 * another instance, which is how ConfigMonsterView gets the same data plus its own displayStar.
 * ConfigMonsterTierStar maps a tier to its star range, and ConfigMonsterEatXP maps an eater's star
 * to fuse costs, eat costs and XP, with the 6-star gold costs built lazily from the global bean.
 */
using System.Collections.Generic;
using PB;
public class ConfigMonster {
    public const int SKILL_COUNT = 4; //1 special + 1 normal + 1 passive + 1 lock
    public const int MAX_STAR = 6;       //how many star a monster could be
	public const int MAX_POWER = 500;   //power range: 0 ~ 500
	public const int POWER_STEP = 100;   //power range divided into 5 levels
    public const int MAX_EVOLVE = 5;     //max times a monster could evolve
    public const int LEVEL_PER_EVOLVE = 2;//when a monster evolve, its level + 2
    public const int MAX_NORMAL_LEVEL = 30; //when a monster is below this level, it can eat other monster to level up 
    public const int MAX_LEVEL = 40; 

    /// <summary>
    /// Null until initFromProperty runs, and every read-through property below dereferences it.
    /// </summary>
    protected PropertyMonsters _propertyMonster;

    public int id { get { return _propertyMonster.id; } }
    public int tier { get; private set; } //the original star of monster, only 1~5
    public string monsterType { get { return _propertyMonster.type; } }//either "fighter" or "mage"
    public string duty { get { return _propertyMonster.duty; } }//either "attacker", "defender" or "supporter"
    public string prefab { get { return _propertyMonster.asset; } }
    public string icon { get { return _propertyMonster.icon; } }
    public float frontAdjust { get { return _propertyMonster.frontAdjust; } }
    public float sizeExpand { get { return _propertyMonster.sizeExpand; } }
    public int normalAttack { get { return _propertyMonster.normalAttack; } }
    public int skillAttack { get { return _propertyMonster.skillAttack; } }
    public int skillEx1 { get { return _propertyMonster.skillEx1; } }

    public int specialAttack { get { return _propertyMonster.specialAttack; } }
    public int passiveAttack { get { return _propertyMonster.passiveAttack; } }
    public PassiveSkill.PASSIVE_SKILL_MODE passiveSkillMode { get; private set; }
    public int aura { get { return _propertyMonster.aura; } }
    public float height { get { return _propertyMonster.height; } }
    public bool isCommingSoon { get { return !_propertyMonster.inGame; } }

    public void initFromProperty(PropertyMonsters propertyMonster, int tier) {
        _propertyMonster = propertyMonster;
        this.tier = tier;
        // The mode is resolved once here, so passiveSkillMode is not recomputed on each read.
        passiveSkillMode = GoogleDocConstant.getPassiveSkillMode(propertyMonster.passiveMode);
    }

    public void copy(ConfigMonster config) {
        // Initializes the target from this row and tier, so both read the same source values and
        // the target computes its passive mode afresh.
        config.initFromProperty(_propertyMonster, tier);
    }
}

public class ConfigMonsterView : ConfigMonster {
    public int displayStar;

    public ConfigMonsterView() { }

    /// <summary>
    /// Copies the base config and stores the star for display only, while tier and stats still come
    /// from the copied row.
    /// </summary>
    public static ConfigMonsterView createByConfig(ConfigMonster config, int star) {
        var monster = new ConfigMonsterView();
        config.copy(monster);
        monster.displayStar = star;
        return monster;
    }
}

public class ConfigMonsterTierStar {
    Dictionary<int, PropertyTierStar> _config = new Dictionary<int, PropertyTierStar>();

    public ConfigMonsterTierStar(List<PropertyTierStar> propertyList) {
        foreach (var item in propertyList) {
            // There is one row per tier. A duplicate tier makes Add throw, and a tier that is not
            // listed makes getStarStart or getStarEnd throw KeyNotFoundException.
            _config.Add(item.tier, item);
        }
    }

    public int getStarStart(int tier) {
        return _config[tier].starStart;
    }

    public int getStarEnd(int tier) {
        return _config[tier].starEnd;
    }
}

public class ConfigMonsterEatXP {

    PropertyItemBean _6starEvolveCost;
    PropertyItemBean _6starSlotCost;

    Dictionary<int, PropertyMonsterEatXP> _config = new Dictionary<int, PropertyMonsterEatXP>();
    public ConfigMonsterEatXP(List<PropertyMonsterEatXP> list) {
        foreach (var config in list) {
            _config.Add(config.star, config);
        }
    }

    public List<PropertyItemBean> getFuseCost(int star) {
        return _config[star].propertyMonsterFuseCostList;
    }

    public List<PropertyItemBean> getEatCost(int starEater) {
        return _config[starEater].propertyMonsterEatCostList;
    }

    public int getXP(int starEater, int starToBeEaten) {
        PropertyMonsterEatXP data = _config[starEater];
        // XP rows are indexed by the eaten star minus one, so a 2-star eater eating a 4-star reads
        // index 3 of the 2-star row.
        return data.propertyMonsterXPList[starToBeEaten - 1].count;
    }

    public PropertyItemBean getEat6StarEvolveCost() {
        // The cost is built on the first call and cached, so later changes to beanGlobal's cost
        // are not seen, and beanGlobal.init must have run before that first call.
        if (null == _6starEvolveCost) {
            _6starEvolveCost = new PropertyItemBean();
            _6starEvolveCost.id = (int)ItemID.GOLD;
            _6starEvolveCost.count = GamePropertyPool.inst.beanData.beanGlobal.cost_gold_6_star_evolve;
        }
        return _6starEvolveCost;
    }
    /// <summary>
    /// Uses the same caching as the evolve cost, with cost_gold_6_star_slot as the count.
    /// </summary>
    public PropertyItemBean getEat6StarSlotCost() {
        if (null == _6starSlotCost) {
            _6starSlotCost = new PropertyItemBean();
            _6starSlotCost.id = (int)ItemID.GOLD;
            _6starSlotCost.count = GamePropertyPool.inst.beanData.beanGlobal.cost_gold_6_star_slot;
        }
        return _6starSlotCost;
    }
}

/// <summary>
/// Keeps global game tuning values taken from one PB.PropertyGlobal. init copies the rage meter,
/// honor and reward values into properties once and keeps the source object. jewel_slot_num, the
/// 6-star gold costs and dailyFreeBox read through to that object on every get, so those getters
/// throw a NullReferenceException until init has run.
/// </summary>
public class BeanGlobal {
	public float rage_meter_max { get; private set; }
	public float rage_meter_attack_add { get; private set; }
	public float rage_meter_lose10percent_hp_add { get; private set; }
	public PB.PropertyItemBean rewardMonsterReachLvl30 { get; private set; }
	public PB.PropertyItemBean rewardMonsterReachLvl30Repeat { get; private set; }
	public int honor_win_pvp { get; private set; }
	public int honor_lose_pvp { get; private set; }
	public int jewel_slot_num {
		get {
			return (int)_propertyGlobal.jewel_slot_num;
		}
	}
	public PB.PropertyItemBean costToUnlockJewelSlot { get; private set; }
	public int cost_gold_6_star_evolve {
		get {
			return (int)_propertyGlobal.cost_gold_6_star_evolve;
		}
	}
	public int cost_gold_6_star_slot {
		get {
			return (int)_propertyGlobal.cost_gold_6_star_slot;
		}
	}
    public int dailyFreeBox
    {
        get
        {
            return (int)_propertyGlobal.daily_free_box;
        }
    }
    /// <summary>
    /// Null until init runs, and the read-through properties above depend on it.
    /// </summary>
    PB.PropertyGlobal _propertyGlobal;

	public BeanGlobal() {
    }

	public void initFromProperty() {
	}

	public void init(PB.PropertyGlobal propertyGlobal) {
		_propertyGlobal = propertyGlobal;
		rage_meter_max = propertyGlobal.rage_meter_max;
		rage_meter_attack_add = propertyGlobal.rage_meter_attack_add;
		rage_meter_lose10percent_hp_add = propertyGlobal.rage_meter_lose10percent_hp_add;
		// Each bean pairs item id 19 with the property's count cast to int.
		rewardMonsterReachLvl30 = new PB.PropertyItemBean(19, (int)propertyGlobal.gems_monster_lvl_30);
		rewardMonsterReachLvl30Repeat = new PB.PropertyItemBean(19, (int)propertyGlobal.gems_monster_lvl_30_repeat);
		costToUnlockJewelSlot = new PB.PropertyItemBean(19, (int)propertyGlobal.jewel_slot_5_gems);
		honor_win_pvp = (int)propertyGlobal.honor_win_pvp;
		honor_lose_pvp = (int)propertyGlobal.hornor_lose_pvp;
	}
}

/*
 * Wraps a PropertyJewel row, exposing its id, type and star, and copies its five stat values into
 * a ConfigBoost that is built once in the constructor.
 */
using PB;

public class ConfigJewel {
    public const int slot_unlock_by_gems = 5;
    public static readonly int[] Slot_unlock_by_monster = {3, 4};
    PropertyJewel _config;

    public int typeId { get { return _config.id; } }
    public int type { get { return _config.type; } }
    public int star { get { return _config.star; } }
    public ConfigBoost boostData { get; private set; }
    public string iconName {
        get {
            // The icon name is the fixed prefix plus typeId, so typeId 12 gives JEWEL_ICON_12.
            return "JEWEL_ICON_" + typeId;
        }
    }

    public ConfigJewel (PropertyJewel config) {
        _config = config;
        boostData = new ConfigBoost();
        boostData.attackK = config.attack;
        boostData.hpK = config.hp;
        boostData.defenseK = config.defense;
        boostData.criticalChanceK = config.criticalRate;
        boostData.criticalDamageK = config.criticalHit;
    }
}

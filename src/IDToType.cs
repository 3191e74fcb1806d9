/// <summary>
/// Classifies numeric item ids by inclusive ranges and names fixed ids. Each is* method tests start
/// &lt;= id &lt;= end, and getType maps an id to its category type id by trying those tests in
/// turn. The class also holds the store product ids that Biller compares against BillingProduct.id.
/// Everything is static and constant.
/// </summary>
public class IDToType {
    /// <summary>
    /// isResource uses the literals 1 and 100, which match these two constants.
    /// </summary>
    private const int ID_RESOURCE_START = 1;
    private const int ID_RESOURCE_END = 100;
    public const int ID_ENERGY = 1;
    public const int ID_GOLD = 2;
    public const int ID_PLAYERXP = 3;
    public const int ID_MONSTERXP = 4;
    public const int ID_TOWER_TICKET = 5;
    public const int ID_PVP_TICKET = 6;
    public const int ID_PVP_SCORE = 7;
    public const int ID_TYPE_SPELL = 9;
    public const int ID_TYPE_FOOD = 10;
    public const int ID_TYPE_ESSENCES = 11;
    public const int ID_TYPE_MONSTER = 12;
    public const int ID_GOLD_DOUBLE = 14;
    public const int ID_XP_DOUBLE = 15;
    public const int ID_TYPE_SPIRIT = 16;
    public const int ID_TYPE_JEWEL = 17;
    public const int ID_HONOR = 18;
    public const int ID_GEMS = 19;
    public const int ID_TYPE_DROP_BOX_CAMPAIGN = 20;
    public const int ID_TYPE_DROP_BOX_MONSTER = 23;
    public const int ID_TYPE_DROP_BOX_JEWEL = 24;
    public const int ID_TYPE_DROP_BOX_ESSENCE = 25;
    public const int ID_DUNGEON_TICKET = 30;
    /// <summary>
    /// The shop ids reuse the values 1 to 6, which are also the resource ids ID_ENERGY to
    /// ID_PVP_TICKET. The caller's context decides which set an int belongs to.
    /// </summary>
    public const int ID_SHOP_rare_10 = 1;
    public const int ID_SHOP_normal_10 = 2;
    public const int ID_SHOP_rare_1 = 3;
    public const int ID_SHOP_normal_1 = 4;
    public const int ID_SHOP_JEWEL_1 = 5;
    public const int ID_SHOP_JEWEL_2 = 6;
    /// <summary>
    /// isTypeDefined treats every value below 600 as already a type id.
    /// </summary>
    public const int ID_START = 600;
    private const int ID_SPIRIT_START = 870;
    private const int ID_SPIRIT_END = 879;
    private const int ID_TREE_START = 900;
    private const int ID_TREE_END = 909;
    private const int ID_ESSENCE_START = 1000;
    private const int ID_ESSENCE_END = 1999;
    private const int ID_FOOD_START = 2000;
    private const int ID_FOOD_END = 2999;
    private const int ID_MONSTER_START = 3000;
    private const int ID_MONSTER_END = 3999;
    private const int ID_SPELL_START = 4000;
    private const int ID_SPELL_END = 6999;
    private const int ID_JEWEL_START = 7000;
    private const int ID_JEWEL_END = 7999;
    private const int ID_DROP_BOX_CAMPAIGN_START = 10000;
    private const int ID_DROP_BOX_CAMPAIGN_END = 19999;
    private const int ID_MYSTERY_BOX_START = 20000;
    private const int ID_MYSTERY_BOX_END = 29999;
    /// <summary>
    /// The normal drop box range 30000 to 39999 contains the monster, jewel and essence drop box
    /// ranges.
    /// </summary>
    private const int ID_DROP_BOX_NORMAL_START = 30000;
    private const int ID_DROP_BOX_NORMAL_END = 39999;
    private const int ID_DROP_BOX_MONSTER_START = 30000;
    private const int ID_DROP_BOX_MONSTER_END = 30999;
    private const int ID_DROP_BOX_JEWEL_START = 31000;
    private const int ID_DROP_BOX_JEWEL_END = 31999;
    private const int ID_DROP_BOX_ESSENCE_START = 32000;
    private const int ID_DROP_BOX_ESSENCE_END = 32999;
    public const int ID_SPIRITE_FIRE = 870;
    public const int ID_SPIRITE_WATER = 871;
    public const int ID_SPIRITE_GRASS = 872;
    public const int ID_SPIRITE_LIGHTNING = 873;
    public const int ID_SPIRITE_STONE = 874;
    public const int MONSTER_ID_Xiongling = 3024;
    public const int MONSTER_ID_Deluyi = 3638;
    public const int MONSTER_ID_Jura = 3006;
    public const int MONSTER_ID_Vinet = 3005;
    public const int MONSTER_ID_Meeko = 3002;
    public const int MONSTER_ID_Jangjun = 3333;
    /// <summary>
    /// The dungeon ids 100 to 107 overlap resource id 100, which isResource counts as a resource.
    /// </summary>
    public const int ID_DUNGEON_FIRE = 100;
    public const int ID_DUNGEON_WATER = 101;
    public const int ID_DUNGEON_STONE = 102;
    public const int ID_DUNGEON_LIGHTNING = 103;
    public const int ID_DUNGEON_GRASS = 104;
    public const int ID_DUNGEON_JEWEL = 105;
    public const int ID_DUNGEON_GOBLIN = 106;
    public const int ID_DUNGEON_OGRE = 107;
    public const int ID_MONSTERBOX_1S = 30000;
    public const int ID_MONSTERBOX_2S = 30001;
    public const int ID_MONSTERBOX_3S = 30002;
    public const int ID_MONSTERBOX_4S = 30003;
    public const int ID_JEWELBOX_1S = 31000;
    public const int ID_JEWELBOX_2S = 31001;
    public const int ID_JEWELBOX_3S = 31002;
    public const int ID_HUONV = 3632;
    public const int ID_LONGQI = 3629;
    public const int ID_JIANGJUN = 3331;
    /// <summary>
    /// Store product ids, not item ids; Biller picks its month card and starter bundle branches by
    /// them.
    /// </summary>
    public const string ID_MONTH_CARD = "month_card_1";
    public const string ID_STARTER_BUNDLE = "starter_bundle_01";

    public IDToType() {
    }

    /// <summary>
    /// Inclusive on both ends: 1 and 100 are resources, 0 and 101 are not.
    /// </summary>
    public static bool isResource(int id) {
        return id >= 1 && !(id > 100);
    }

    public static bool isEssence(int id) {
        return id >= ID_ESSENCE_START && !(id > ID_ESSENCE_END);
    }

    public static bool isFood(int id) {
        return id >= ID_FOOD_START && !(id > ID_FOOD_END);
    }

    public static bool isMonster(int id) {
        return id >= ID_MONSTER_START && !(id > ID_MONSTER_END);
    }

    public static bool isSpell(int id) {
        return id >= ID_SPELL_START && !(id > ID_SPELL_END);
    }

    public static bool isSpirit(int id) {
        // Covers 870 to 879, which includes the five spirit ids 870 to 874.
        return id >= 870 && !(id > ID_SPIRIT_END);
    }

    public static bool isJewel(int id) {
        return id >= ID_JEWEL_START && !(id > ID_JEWEL_END);
    }

    public static bool isDropBoxCampaign(int id) {
        return id >= ID_DROP_BOX_CAMPAIGN_START && !(id > ID_DROP_BOX_CAMPAIGN_END);
    }

    public static bool isDropBoxNormal(int id) {
        return id >= 30000 && !(id > ID_DROP_BOX_NORMAL_END);
    }

    public static bool isDropBoxMonster(int id) {
        return id >= 30000 && !(id > ID_DROP_BOX_MONSTER_END);
    }

    public static bool isDropBoxJewel(int id) {
        return id >= 31000 && !(id > ID_DROP_BOX_JEWEL_END);
    }

    public static bool isDropBoxEssence(int id) {
        return id >= ID_DROP_BOX_ESSENCE_START && !(id > ID_DROP_BOX_ESSENCE_END);
    }

    public static bool isTypeDefined(int value) {
        return value < ID_START;
    }

    /// <summary>
    /// Checks run from essence to drop boxes and the first match wins. For example, 3024 returns 12
    /// and 31001 returns 24.
    /// </summary>
    public static int getType(int id) {
        if (isEssence(id)) {
            return ID_TYPE_ESSENCES;
        }

        if (isFood(id)) {
            return ID_TYPE_FOOD;
        }

        if (isMonster(id)) {
            return ID_TYPE_MONSTER;
        }

        // 9 is ID_TYPE_SPELL.
        if (isSpell(id)) {
            return 9;
        }

        if (isSpirit(id)) {
            return ID_TYPE_SPIRIT;
        }

        if (isJewel(id)) {
            return ID_TYPE_JEWEL;
        }

        if (isDropBoxCampaign(id)) {
            return ID_TYPE_DROP_BOX_CAMPAIGN;
        }

        // Monster drop boxes are tested before jewel drop boxes, but the two ranges are disjoint,
        // so the order does not change any result.
        if (isDropBoxMonster(id)) {
            return ID_TYPE_DROP_BOX_MONSTER;
        }

        if (isDropBoxJewel(id)) {
            return ID_TYPE_DROP_BOX_JEWEL;
        }

        if (isDropBoxEssence(id)) {
            return ID_TYPE_DROP_BOX_ESSENCE;
        }

        // Resources, trees (900 to 909), mystery boxes and normal drop boxes from 33000 up all
        // reach this 0.
        return 0;
    }
}

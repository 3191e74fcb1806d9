/*
 * Builds the game's read-only configuration from one GamePropertyData object: init turns its raw
 * lists into dictionaries, sorted id lists and config objects for monsters, skills, maps,
 * missions, dungeons, towers, shop, billing, drop boxes and more. init must run before any getter,
 * and its internal order matters: monster attributes are loaded before monsters so each monster's
 * tier can be looked up, and maps, dungeons and towers are built before the mission list so battle
 * data can be attached to them by packed integer key. Getters then turn XP into levels and compute
 * monster stats by interpolating over 40 levels and scaling by star and power rates. validate runs
 * lookups and per-mission checks that raise exceptions on missing entries.
 */
using System;
using System.Collections.Generic;
using PB;
using UnityEngine;

public class BeanGameProperty
{
    /// <summary>
    /// Packs two ids into one int key as first * 10000 + second; getMap and getMission split it
    /// back only while the second part stays in 0..9999. Example: map 3, mission 12 gives 30012,
    /// which splits back to 3 and 12.
    /// </summary>
    private static readonly int MAP_MUL = 10000;

    /// <summary>
    /// Used by getKeyEvolve as monsterId * 100 + level, so levels must stay below 100 for keys to
    /// stay distinct.
    /// </summary>
    private static readonly int EVOLVE_MUL = 100;

    /// <summary>
    /// Used by getKeySkillUpgrade as level * 100 + slot, so slots must stay below 100; slot 2 at
    /// level 5 gives 502.
    /// </summary>
    private static readonly int SKILL_UPGRADE_MUL = 100;

    /// <summary>
    /// Highest level for stat interpolation and the top level getMonsterLevel checks;
    /// propertyMonsterEXPMap must hold every level from 1 to 40.
    /// </summary>
    private static readonly int ATTR_CALC_LEVEL = 40;

    /// <summary>
    /// Source data set by init; propertyEssenceTypeList, propertySkillPoint and the player XP
    /// getters read it directly, so they fail with a null reference before init.
    /// </summary>
    private GamePropertyData _gamePropertyData;

    public List<ConfigMonster> configMonsterList;

    /// <summary>
    /// Filled by indexer assignment, so a repeated monster id keeps the last entry while
    /// configMonsterList keeps both.
    /// </summary>
    public Dictionary<int, ConfigMonster> configMonsterMap;

    /// <summary>
    /// Holds monster ids in the order of propertyMonstersList; unlike the food and essence lists it
    /// is not sorted.
    /// </summary>
    public List<int> allMonsterIdList = new List<int>();

    public List<int> allMonsterPieceIdList = new List<int>();

    /// <summary>
    /// Filled from propertyEssenceList and sorted ascending at the end of init.
    /// </summary>
    public List<int> allEssenceIdList = new List<int>();

    /// <summary>
    /// Filled from the food XP list and sorted ascending at the end of init.
    /// </summary>
    public List<int> allFoodIdList = new List<int>();

    public List<int> allSpellIdList = new List<int>();

    /// <summary>
    /// Filled with Add, so a repeated essence id throws ArgumentException during init.
    /// </summary>
    public Dictionary<int, PropertyEssence> configEssenceMap = new Dictionary<int, PropertyEssence>();

    public List<ConfigMap> configMapList = new List<ConfigMap>();

    /// <summary>
    /// Keyed by mapID; a repeated mapID keeps the last map while configMapList keeps both.
    /// </summary>
    public Dictionary<int, ConfigMap> configMapMap = new Dictionary<int, ConfigMap>();

    public List<ConfigMission> missionBeanList = new List<ConfigMission>();

    /// <summary>
    /// Keyed by getKeyMapMission(mapID, missionID); the mission loop in init reaches entries
    /// through getMissionData.
    /// </summary>
    public Dictionary<int, ConfigMission> configMissionMap = new Dictionary<int, ConfigMission>();

    public Dictionary<int, List<int>> propertyItemMission = new Dictionary<int, List<int>>();

    public List<ConfigDungeon> configDungeonList = new List<ConfigDungeon>();

    public Dictionary<int, ConfigDungeon> configDungeionMap = new Dictionary<int, ConfigDungeon>();

    public List<ConfigDungeonLevel> configDungeonLevelList = new List<ConfigDungeonLevel>();

    /// <summary>
    /// Keyed by dungeonId * 10000 + level, the same packing as missions but held separately.
    /// </summary>
    public Dictionary<int, ConfigDungeonLevel> configDungionLevelMap = new Dictionary<int, ConfigDungeonLevel>();

    /// <summary>
    /// Keyed by towerId * 10000 + level for every tower in the source list.
    /// </summary>
    public Dictionary<int, ConfigTowerLevel> configTowerLevelMap = new Dictionary<int, ConfigTowerLevel>();

    public List<ConfigSkill> configSkillList = new List<ConfigSkill>();

    /// <summary>
    /// Keyed by skill id and filled with Add, so repeated ids throw.
    /// </summary>
    public Dictionary<int, ConfigSkill> configSpellMap = new Dictionary<int, ConfigSkill>();

    public List<ConfigMap> chapterList = new List<ConfigMap>();

    public BeanGlobal beanGlobal = new BeanGlobal();

    public List<PropertyEssenceType> propertyEssenceTypeList { get { return _gamePropertyData.propertyEssenceTypeList; } }

    /// <summary>
    /// Only the first skill point row is used; an empty list throws ArgumentOutOfRangeException.
    /// </summary>
    public PropertySkillPoint propertySkillPoint { get { return _gamePropertyData.propertySkillPointList[0]; } }

    public ConfigRevive configRevive;

    public ConfigPVP configPVP;

    public ConfigMonsterEatXP configMonsterEatXP;
    
    public ConfigMonsterTierStar configMonsterTierStar;

    public ConfigJewelEatXP configJewelEatXP;

    public ConfigExpedition configExpedition;

    /// <summary>
    /// init reassigns this once per tower entry, so it ends up holding the last tower, while levels
    /// of all towers go into configTowerLevelMap.
    /// </summary>
    public ConfigTower configTower;

    public ConfigMailBox configMailBox;

    public ConfigSocial configSocial;

    public ConfigDailyBonus configDailyBonus;

    public Dictionary<string, PB.PropertyMonsterRank> propertyMonsterRankMap = new Dictionary<string, PropertyMonsterRank>();

    public List<PropertyMonsterRank> propertyMonsterRankList;

    /// <summary>
    /// Keyed by monster type followed by star, built by getKeyRank; type "A" at star 3 gives "A3".
    /// </summary>
    public Dictionary<string, PropertyMonsterRankLevel> propertyMonsterRankLevelMap = new Dictionary<string, PropertyMonsterRankLevel>();

    /// <summary>
    /// Maps an element type string to its modifier value.
    /// </summary>
    public Dictionary<string, float> propertyElementModifierMap = new Dictionary<string, float>();

    public List<PropertyElementModifier> propertyElementModifierList;

    public Dictionary<int, PropertyFoodXP> propertyFoodXPMap = new Dictionary<int, PropertyFoodXP>();

    public List<PropertyFoodXP> propertyFoodXPList;

    /// <summary>
    /// Static, so all instances share it and each init overwrites it; equals the number of player
    /// XP rows, which getXPForNextLevel treats as the top level.
    /// </summary>
    public static int maxUserLevel;

    public Dictionary<int, PropertyMonsterEXP> propertyMonsterEXPMap = new Dictionary<int, PropertyMonsterEXP>();

    public List<PropertyMonsterEXP> propertyMonsterEXPList;

    /// <summary>
    /// Static and only ever raised with Mathf.Max, so it keeps the highest skill level seen across
    /// every init call.
    /// </summary>
    public static int maxSkillLevel;

    /// <summary>
    /// Maps level * 100 + slot to the item cost list for that upgrade.
    /// </summary>
    public Dictionary<int, List<PropertyItemBean>> propertySkillUpgradeMap = new Dictionary<int, List<PropertyItemBean>>();

    public List<PropertySkillUpgrade> propertySkillUpgradeList;

    public Dictionary<int, PropertyCombine> propertyCombineMap = new Dictionary<int, PropertyCombine>();

    public List<PropertyCombine> propertyCombineList;

    public Dictionary<int, PropertyTicket> propertyTicketMap = new Dictionary<int, PropertyTicket>();

    public List<ConfigTree> allConfigTreeList = new List<ConfigTree>();

    public Dictionary<int, ConfigTree> allConfigTreeMap = new Dictionary<int, ConfigTree>();

    public Dictionary<int, ConfigJewel> configJewelMap = new Dictionary<int, ConfigJewel>();

    /// <summary>
    /// Keyed by jewel tier, not jewel id.
    /// </summary>
    public Dictionary<int, ConfigJewelPrice> configJewelPrice = new Dictionary<int, ConfigJewelPrice>();

    /// <summary>
    /// Groups shop items by tab, preserving source order inside each tab; tab 3 is the one searched
    /// by getConfigShopItem and validateBilling.
    /// </summary>
    public Dictionary<int, List<ConfigShopItem>> propertyShopItemMap = new Dictionary<int, List<ConfigShopItem>>();

    public Dictionary<int, ConfigAchievement> configAchievementMap = new Dictionary<int, ConfigAchievement>();

    public Dictionary<int, ConfigQuest> configQuestMap = new Dictionary<int, ConfigQuest>();

    public List<ConfigQuestTiler> configQuestTierList = new List<ConfigQuestTiler>();

    public Dictionary<int, ConfigSpirit> configSpiritMap = new Dictionary<int, ConfigSpirit>();

    /// <summary>
    /// Per-monster base and max stats plus tier, keyed by monster id; init needs it for every
    /// monster, and getMonsterDynamicProperty reads it.
    /// </summary>
    private Dictionary<int, PropertyMonsterAttribute> _monsterAttirbuteMap = new Dictionary<int, PropertyMonsterAttribute>();

    /// <summary>
    /// Rate rows keyed by star; the same dictionary also serves power rows at powerLevel + 10 in
    /// getMonsterDynamicProperty and 20 + powerLevel in getRateForJewelPower.
    /// </summary>
    private Dictionary<int, PropertyAttributeRate> _monsterAttirbuteRateMap = new Dictionary<int, PropertyAttributeRate>();

    /// <summary>
    /// Maps a tier to the monster ids of that tier, in attribute list order.
    /// </summary>
    public Dictionary<int, List<int>> monsterTierIdList = new Dictionary<int, List<int>>();

    public Dictionary<string, ConfigBillingProduct> configBillingProductMap = new Dictionary<string, ConfigBillingProduct>();

    public Dictionary<int, PropertyDropBoxNormal> dropBoxMap = new Dictionary<int, PropertyDropBoxNormal>();

    /// <summary>
    /// Keyed by getCampaignBoxKey(campaign, map, mission), holding that level's reward list.
    /// </summary>
    public Dictionary<int, List<PropertyItemRateBean>> dropBoxCampaignMap = new Dictionary<int, List<PropertyItemRateBean>>();

    /// <summary>
    /// Fills every table from gamePropertyData in one pass and is meant to run once per instance: a
    /// second call on the same instance reaches dictionaries already filled with Add and throws
    /// ArgumentException on the first repeated key.
    /// </summary>
    public void init(GamePropertyData gamePropertyData)
    {
        this._gamePropertyData = gamePropertyData;

        // revive
        configRevive = new ConfigRevive(_gamePropertyData.propertyReviveCostList);

        // onetime, pvp
        configPVP = new ConfigPVP(_gamePropertyData.propertyPvpConfigList[0]);
        // PVP, expedition, mailbox and social settings read only element 0 of their lists, so each
        // list must have at least one row.
        configPVP.initTier(_gamePropertyData.propertyPvpTierList, _gamePropertyData.propertyPvpPositionList);

        // expedition
        configExpedition= new ConfigExpedition();
        configExpedition.init(_gamePropertyData.propertyExpeditionList[0]);

        // achievement
        foreach (PropertyAchievement pa in _gamePropertyData.propertyAchievementList)
        {
            ConfigAchievement config = new ConfigAchievement(pa.id, pa.groupId, pa.typeID, pa.targetID, pa.count, pa.propertyRewardList);
            // Add throws on a repeated achievement id, stopping init midway.
            configAchievementMap.Add(config.id, config);
        }

        // essence
        foreach (PropertyEssence pe in this._gamePropertyData.propertyEssenceList)
        {
            this.configEssenceMap.Add(pe.id, pe);
        }

        // mailbox
        configMailBox = new ConfigMailBox(_gamePropertyData.propertyMailBoxList[0]);
        configSocial = new ConfigSocial(_gamePropertyData.propertyModelSocialList[0]);

        // ticket
        foreach (PropertyTicket ticket in _gamePropertyData.propertyTicketList)
        {
            propertyTicketMap.Add(ticket.id, ticket);
        }

        // quest
        foreach (PropertyQuestTier questTier in _gamePropertyData.propertyQuestTierList)
        {
            // Each tier becomes a ConfigQuestTiler appended in source order; every quest in it is
            // registered by id, keeps a reference to its tier, and has its id recorded on the
            // tier.
            ConfigQuestTiler tierConfig = new ConfigQuestTiler();
            
            tierConfig.tier = questTier.tier;
            tierConfig.rewardList = questTier.propertyTierRewardList;
            configQuestTierList.Add(tierConfig);

            foreach (PropertyQuest ques in questTier.propertyQuestList)
            {
                var queConfig = new ConfigQuest(tierConfig, ques.id, ques.typeID, ques.conditionQuest, ques.targetID, ques.count, ques.propertyRewardList);
                configQuestMap.Add(queConfig.id, queConfig);
                tierConfig.addQuest(ques.id);
            }
        }

        // spirit
        foreach (PropertySpirit prop in _gamePropertyData.propertySpiritList)
        {
            ConfigSpirit spirit = new ConfigSpirit(prop);
            configSpiritMap.Add(spirit.id, spirit);
        }

        // audio
        AudioManager audioManager = AudioManager.inst;
        foreach (PropertyAudio audio in this._gamePropertyData.propertyAudioList)
        {
            audioManager.addConfig(audio.eventId, audio.param, audio.name, audio.volume);
        }

        // billing
        foreach (var prop in _gamePropertyData.propertyBillingList)
        {
            ConfigBillingProduct config = new ConfigBillingProduct(prop.id, prop.shopItemId, prop.usPrice, prop.propertyRewardList);
            configBillingProductMap.Add(config.id, config);
        }

        // shopItem
        foreach (var prop in _gamePropertyData.propertyShopItemList)
        {
            // Only the first cost entry is used; an empty cost list gives a null cost.
            ConfigShopItem config = new ConfigShopItem(prop.id, prop.tab,
                prop.icon,
                prop.propertyCostList.Count <= 0 ? null : prop.propertyCostList[0],
                prop.propertyRewardList, prop.minStar, prop.maxStar, prop.guarantStar);
            // Creates the tab's list on first use so items can be grouped by tab.
            if (!propertyShopItemMap.ContainsKey(config.tab))
            {
                propertyShopItemMap.Add(config.tab, new List<ConfigShopItem>());
            }

            propertyShopItemMap[config.tab].Add(config);
        }

        // Counts rows rather than reading a level field, so the table must hold one row per level
        // starting at 1 for getUserLevelInfo's level - 1 indexing to match.
        maxUserLevel = this._gamePropertyData.propertyPlayerXPList.Count;

        configMonsterTierStar = new ConfigMonsterTierStar(gamePropertyData.propertyTierStarList);

        configMonsterEatXP = new ConfigMonsterEatXP(gamePropertyData.propertyMonsterEatXPList);

        configJewelEatXP = new ConfigJewelEatXP(gamePropertyData.propertyJewelEatXPList);

        // Must run before the monster loop below, which reads each monster's tier from this map
        // and throws KeyNotFoundException when a monster has no attribute row.
        foreach (PropertyMonsterAttribute propertyAttribute in gamePropertyData.propertyMonsterAttributeList)
        {
            this._monsterAttirbuteMap.Add(propertyAttribute.id, propertyAttribute);

            if (!monsterTierIdList.ContainsKey(propertyAttribute.tier))
            {
                monsterTierIdList.Add(propertyAttribute.tier, new List<int>());
            }
            monsterTierIdList[propertyAttribute.tier].Add(propertyAttribute.id);
        }

        // Rate rows are keyed by star; a repeated star throws.
        foreach (PropertyAttributeRate rate in gamePropertyData.propertyAttributeRateList)
        {
            this._monsterAttirbuteRateMap.Add(rate.star, rate);
        }

        configMonsterList = new List<ConfigMonster>();
        configMonsterMap = new Dictionary<int, ConfigMonster>();

        foreach (var prop in gamePropertyData.propertyMonstersList)
        {
            var configMonster = new ConfigMonster();
            // The tier comes from the attribute row with the same id as the monster.
            configMonster.initFromProperty(prop, this._monsterAttirbuteMap[prop.id].tier);
            configMonsterList.Add(configMonster);
            configMonsterMap[configMonster.id] = configMonster;
            this.allMonsterIdList.Add(configMonster.id);
        }

        foreach (var prop in gamePropertyData.propertySpecialsList)
        {
            var config = new ConfigSkill();
            config.initFromProperty(prop);
            configSkillList.Add(config);
            configSpellMap.Add(config.id, config);
            this.allSpellIdList.Add(config.id);
        }

        // tree

        foreach (var prop in gamePropertyData.propertyTreeList)
        {
            var configTree = new ConfigTree(prop);
            allConfigTreeList.Add(configTree);
            allConfigTreeMap[prop.id] = configTree;
        }

        beanGlobal.init(_gamePropertyData.propertyGlobal);

        //*monster rank
        this.propertyMonsterRankList = this._gamePropertyData.propertyMonsterRankList;

        // The rank level loop keys each level by type and star, so a repeated pair keeps the last
        // row.
        foreach (PropertyMonsterRank bri in propertyMonsterRankList)
        {
            PropertyMonsterRank oo = bri;
            propertyMonsterRankMap[oo.monsterType] = bri;

            foreach (PropertyMonsterRankLevel ll in bri.propertyMonsterRankLevelList)
            {
                string key = getKeyRank(bri.monsterType, ll.star);
                propertyMonsterRankLevelMap[key] = ll;
            }
        }

        //*ele
        propertyElementModifierList = _gamePropertyData.propertyElementModifierList;
        foreach (var e in propertyElementModifierList)
        {
            propertyElementModifierMap[e.type] = e.value;
        }

        //*food
        propertyFoodXPList = _gamePropertyData.propertyFoodXPList;
        foreach (var food in propertyFoodXPList)
        {
            propertyFoodXPMap[food.id] = food;
            allFoodIdList.Add(food.id);
        }

        //*monster exp
        propertyMonsterEXPList = _gamePropertyData.propertyMonsterEXPList;
        foreach (var prop in propertyMonsterEXPList)
        {
            propertyMonsterEXPMap[prop.level] = prop;
        }

        //chapter/mission
        foreach (var prop in _gamePropertyData.propertyMapList)
        {
            var map = new ConfigMap();
            map.initFromProperty(prop);
            configMapList.Add(map);
            configMapMap[prop.mapID] = map;

            foreach (PropertyMapMission propertyMission in prop.propertyMapMissionList)
            {
                ConfigMission mission = new ConfigMission();
                mission.initFromProperty(map, propertyMission);
                // Map 2, mission 5 gives key 20005.
                int m = getKeyMapMission(prop.mapID, propertyMission.missionID);
                configMissionMap[m] = mission;
                map.addMission(mission);
                missionBeanList.Add(mission);
                
            }
        }

        // Each dungeon level is added to its dungeon and indexed by dungeonId * 10000 + level.
        foreach (var p in _gamePropertyData.propertyDungeonList)
        {
            var dungeon = new ConfigDungeon();
            dungeon.init(p);
            configDungeonList.Add(dungeon);
            configDungeionMap[dungeon.id] = dungeon;

            foreach (PropertyDungeonLevel propertyDungeonLevel in p.propertyDungeonLevelList)
            {
                ConfigDungeonLevel dungeonLevel = new ConfigDungeonLevel();
                dungeonLevel.init(dungeon, propertyDungeonLevel);
                dungeon.addLevel(dungeonLevel);

                int m = getKeyMapMission(dungeon.id, dungeonLevel.level);
                configDungionLevelMap[m] = dungeonLevel;
                configDungeonLevelList.Add(dungeonLevel);
            }
        }

        // Each tower's levels are indexed by towerId * 10000 + level and added to that tower.
        foreach (var p in _gamePropertyData.propertyTowerList)
        {
            configTower = new ConfigTower(p);
            foreach (PropertyTowerLevel propertyLevel in p.propertyTowerLevelList)
            {
                ConfigTowerLevel level = new ConfigTowerLevel();
                level.init(configTower, propertyLevel);

                int m = getKeyMapMission(configTower.id, level.level);
                configTowerLevelMap[m] = level;

                configTower.addLevel(level);
            }
        }


        // Each mission list id is a packed key: id / 10000 is the map, dungeon or tower id and id
        // % 10000 the mission or level. Id 30012 gives 3 and 12. The same pair is offered to
        // missions, dungeon levels and tower levels, and every one that exists receives the battle
        // data.
        foreach (var prop in _gamePropertyData.propertyMissionList)
        {
            int key = prop.id;
            int map = getMap(key);
            int mission = getMission(key);

            ConfigMission missionConfig = getMissionData(map, mission);
            if (missionConfig != null)
            {
                missionConfig.initPropertyBattle(prop);
            }

            ConfigDungeonLevel dungeonLevelData = getDungeonLevelData(map, mission);
            if (dungeonLevelData != null)
            {
                dungeonLevelData.initWave(prop);
            }

            ConfigTowerLevel towerData= getTowerLevelData(map, mission);
            if (towerData != null)
            {
                towerData.initWave(prop);
            }

        }
        

        //evo skill upgrade
        propertySkillUpgradeList = _gamePropertyData.propertySkillUpgradeList;
        foreach (PropertySkillUpgrade ss in propertySkillUpgradeList)
        {
            foreach (PropertySkillUpgradeLevel suu in ss.propertySkillUpgradeLevelList)
            {
                // Tracks the highest skill level in the table.
                maxSkillLevel = Mathf.Max(maxSkillLevel, suu.level);
                // The key puts level first: slot 1 at level 3 gives 301.
                int key = getKeySkillUpgrade(ss.slot, suu.level);
                propertySkillUpgradeMap[key] = suu.propertyCostList;
            }
        }

        //combine
        propertyCombineList = _gamePropertyData.propertyCombineList;
        // Add throws on a repeated combine id.
        foreach (var c in propertyCombineList)
        {
            propertyCombineMap.Add(c.id, c);
        }

        //essence
        foreach (var prop in _gamePropertyData.propertyEssenceList)
        {
            allEssenceIdList.Add(prop.id);
        }

        //item
        foreach (var prop in _gamePropertyData.propertyJewelList)
        {
            configJewelMap.Add(prop.id, new ConfigJewel(prop));
        }

        foreach (var prop in _gamePropertyData.propertyJewelPriceList)
        {
            // Keyed by tier, so two price rows for one tier throw.
            configJewelPrice.Add(prop.tier, new ConfigJewelPrice(prop));
        }

        foreach (PropertyDropBoxNormal normal in _gamePropertyData.propertyDropBoxNormalList)
        {
            dropBoxMap.Add(normal.boxId, normal);
        }

        // Flattens campaign, map and mission nesting into one int key per level.
        foreach (PropertyDropBoxCampaign campaign in _gamePropertyData.propertyDropBoxCampaignList)
        {
            foreach (PropertyDropBoxMap box in campaign.propertyMapList)
            {
                foreach (PropertyDropBoxLevel boxLevel in box.propertyLevelList)
                {
                    // Campaign 1, map 2, mission 3 gives 1 * 10000 + 2 * 100 + 3 = 10203.
                    int key = getCampaignBoxKey(campaign.id, box.mapId, boxLevel.missionId);
                    dropBoxCampaignMap.Add(key, boxLevel.propertyRewardList);
                }
            }
        }

        //daily
        configDailyBonus = new ConfigDailyBonus();
        // Daily bonus items are added in list order.
        for (int i = 0; i < this._gamePropertyData.propertyDailyBonusList.Count; i++)
        {
            ConfigDailyBonusItem item = new ConfigDailyBonusItem(this._gamePropertyData.propertyDailyBonusList[i]);
            configDailyBonus.addItem(item);
        }

        //sort
        allFoodIdList.Sort();
        allEssenceIdList.Sort();
        allMonsterPieceIdList.Sort();
    }

    #region get function config getter

    /// <summary>
    /// Linear scan over all billing products; returns the first whose shopItemId matches, or null
    /// when none does.
    /// </summary>
    public ConfigBillingProduct getConfigBillingProduct(int shopItemId)
    {
        foreach (var configBillingProduct in this.configBillingProductMap.Values)
        {
            if (configBillingProduct.shopItemId == shopItemId)
            {
                return configBillingProduct;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches only shop tab 3; throws KeyNotFoundException when no item has tab 3, and returns
    /// null when no item there has a matching billing id.
    /// </summary>
    public ConfigShopItem getConfigShopItem(string billingId)
    {
        foreach (var configShopItem in this.propertyShopItemMap[3])
        {
            if (configShopItem.billingProduct.id == billingId)
            {
                return configShopItem;
            }
        }
        return null;
    }
    /// <summary>
    /// Key is boxId * 10000 + map * 100 + level, cast down to int.
    /// </summary>
    public int getCampaignBoxKey(int boxId, int map, int level)
    {
        long key = boxId * MAP_MUL + map * 100 + level;
        return (int)key;
    }

    /// <summary>
    /// Shared key scheme for missions, dungeon levels and tower levels.
    /// </summary>
    public int getKeyMapMission(int map, int mission)
    {
        return map * MAP_MUL + mission;
    }

    /// <summary>
    /// Returns null rather than throwing, which lets the mission loop in init skip pairs that are
    /// not missions.
    /// </summary>
    public ConfigMission getMissionData(int map, int mission)
    {
        int key = this.getKeyMapMission(map, mission);
        if (this.configMissionMap.ContainsKey(key))
        {
            return this.configMissionMap[key];
        }
        return null;
    }

    /// <summary>
    /// Same packed key as missions but looked up in the dungeon level dictionary; null when absent.
    /// </summary>
    public ConfigDungeonLevel getDungeonLevelData(int dungeonId, int level)
    {
        int key = this.getKeyMapMission(dungeonId, level);
        if (this.configDungionLevelMap.ContainsKey(key))
        {
            return this.configDungionLevelMap[key];
        }
        return null;
    }

    /// <summary>
    /// Null when the tower level does not exist.
    /// </summary>
    public ConfigTowerLevel getTowerLevelData(int id, int level)
    {
        int key = this.getKeyMapMission(id, level);
        if (this.configTowerLevelMap.ContainsKey(key))
        {
            return this.configTowerLevelMap[key];
        }
        return null;
    }

    /// <summary>
    /// Inverse of getKeyMapMission's first part for non-negative keys; 30012 gives 3.
    /// </summary>
    public static int getMap(int key)
    {
        return key / MAP_MUL;
    }

    /// <summary>
    /// Inverse of getKeyMapMission's second part; 30012 gives 12.
    /// </summary>
    public static int getMission(int key)
    {
        return key % MAP_MUL;
    }

    /// <summary>
    /// Monster 123 at level 4 gives 12304.
    /// </summary>
    public int getKeyEvolve(int monsterId, int level)
    {
        return monsterId * EVOLVE_MUL + level;
    }

    public int getKeySkillUpgrade(int slot, int level)
    {
        return level * SKILL_UPGRADE_MUL + slot;
    }

    public string getKeyRank(string type, int star)
    {
        return type + star;
    }

    #endregion

    /// <summary>
    /// Scans player XP rows from the last down and returns the level of the first row whose
    /// xpNeeded is at most xp, so rows must be in ascending XP order. With thresholds 0, 100 and
    /// 250, xp 180 matches the second row. XP below every threshold returns 1.
    /// </summary>
    public int getUserLevel(int xp)
    {
        List<PropertyPlayerXP> property_player_xp_list = this._gamePropertyData.propertyPlayerXPList;

        for (int i = property_player_xp_list.Count - 1; i >= 0; i--)
        {
            if (xp >= property_player_xp_list[i].xpNeeded)
            {
                return property_player_xp_list[i].level;
            }
        }

        return 1;
    }

    /// <summary>
    /// XP earned inside the current level: with a 100 threshold for the current level, xp 180 gives
    /// 80.
    /// </summary>
    public int getXPCurrentLevel(int xp)
    {
        int level = this.getUserLevel(xp);
        var info = this.getUserLevelInfo(level);
        int xpForLevel = info.xpNeeded;
        return xp - xpForLevel;
    }

    /// <summary>
    /// XP gap between this level and the next; at or above maxUserLevel it returns int.MaxValue so
    /// the next level is never reached.
    /// </summary>
    public int getXPForNextLevel(int level)
    {
        if (level < maxUserLevel)
        {
            return this.getUserLevelInfo(level + 1).xpNeeded - this.getUserLevelInfo(level).xpNeeded;
        }
        return int.MaxValue;
    }

    /// <summary>
    /// Level 1 is row 0; a level outside 1..maxUserLevel throws ArgumentOutOfRangeException.
    /// </summary>
    public PropertyPlayerXP getUserLevelInfo(int level)
    {
        return this._gamePropertyData.propertyPlayerXPList[level - 1];
    }

    /// <summary>
    /// Checks levels 40 down to 1 and returns the highest whose exp threshold xp reaches, so
    /// monster level is capped at 40; every level 1..40 must be in the map or the indexer throws.
    /// </summary>
    public int getMonsterLevel(int xp)
    {
        for (int i = ATTR_CALC_LEVEL; i >= 1; i--)
        {
            if (xp >= this.propertyMonsterEXPMap[i].exp)
            {
                return i;
            }
        }

        return 1;
    }

    /// <summary>
    /// Above level 40 returns int.MaxValue, so XP never reaches a level past the cap.
    /// </summary>
    public int getMonsterXPForLevel(int level)
    {
        if (level <= ATTR_CALC_LEVEL)
        {
            return this.propertyMonsterEXPMap[level].exp;
        }
        return int.MaxValue;
    }

    /// <summary>
    /// Throws KeyNotFoundException when the slot and level pair has no cost row.
    /// </summary>
    public List<PropertyItemBean> getSkillUpgradeCost(int slot, int level)
    {
        return this.propertySkillUpgradeMap[getKeySkillUpgrade(slot, level)];
    }

    /// <summary>
    /// Throws KeyNotFoundException when the type and star pair has no rank level.
    /// </summary>
    public PropertyMonsterRankLevel getRankLevel(string type, int star)
    {
        return this.propertyMonsterRankLevelMap[getKeyRank(type, star)];
    }

    /// <summary>
    /// init hp, attack, defense, crit and dodge
    /// </summary>
    public BeanMonsterLevelDynamic getMonsterDynamicProperty(int id, int level, int star, int powerLevel)
    {
        BeanMonsterLevelDynamic info = new BeanMonsterLevelDynamic();

        PropertyMonsterAttribute property_attribute = this._monsterAttirbuteMap[id];
        // The star must have a rate row, or the indexer throws.
        PropertyAttributeRate rate = this._monsterAttirbuteRateMap[star];
        // Power level p uses rate row p + 10, so power 2 reads row 12; zero or negative power
        // means no power bonus and skips the lookup.
        int powerStar = powerLevel <= 0 ? 0 : powerLevel + 10;

        if (powerStar > 0 && !this._monsterAttirbuteRateMap.ContainsKey(powerStar))
        {
            throw new Exception("no level for power:" + powerLevel);
        }
        PropertyAttributeRate powerRate = powerStar <= 0 ? null : this._monsterAttirbuteRateMap[powerStar];

        // Each stat moves linearly from its base at level 1 to its max at level 40 in steps of
        // (max - base) / 39. Example: hpBase 100, hpMax 490, level 11 gives 100 + 10 * 390 / 39 =
        // 200.
        float hp = property_attribute.hpBase +
                   (level - 1f) * (property_attribute.hpMax - property_attribute.hpBase) / (ATTR_CALC_LEVEL - 1);
        float atk = property_attribute.atkBase +
                    (level - 1f) * (property_attribute.atkMax - property_attribute.atkBase) / (ATTR_CALC_LEVEL - 1);
        float def = property_attribute.defBase +
                    (level - 1f) * (property_attribute.defMax - property_attribute.defBase) / (ATTR_CALC_LEVEL - 1);
        float critchance = property_attribute.critchanceBase +
                           (level - 1) *
                           (property_attribute.crichanceMax - property_attribute.critchanceBase) /
                           (ATTR_CALC_LEVEL - 1);
        float critDmgMultiple = property_attribute.critDmgMultipleBase +
                                (level - 1) *
                                (property_attribute.critDmgMultipleMax - property_attribute.critDmgMultipleBase) /
                                (ATTR_CALC_LEVEL - 1);
        float dodge = property_attribute.dodgeBase +
                      (level - 1) *
                      (property_attribute.dodgeMax - property_attribute.dodgeBase) / (ATTR_CALC_LEVEL - 1);

        // Star and power rates add as fractions of the interpolated value, so hp becomes hp * (1 +
        // rate.hp + powerRate.hp); 200 with rates 0.5 and 0.1 gives 320.
        hp = hp + hp * rate.hp +
             (powerLevel <= 0 ? 0 : powerRate.hp * hp);
        atk = atk + atk * rate.atk +
              (powerLevel <= 0 ? 0 : powerRate.atk * atk);
        def = def + def * rate.def +
              (powerLevel <= 0 ? 0 : powerRate.def * def);
        critchance = critchance + critchance * rate.critchance +
                     (powerLevel <= 0 ? 0 : powerRate.critchance * critchance);
        critDmgMultiple = critDmgMultiple + critDmgMultiple * rate.critDmg +
                          (powerLevel <= 0 ? 0 : powerRate.critDmg * critDmgMultiple);
        dodge = dodge + dodge * rate.dodge +
                (powerLevel <= 0 ? 0 : powerRate.dodge * dodge);

        // hp, attack and defense are floored to whole numbers; crit chance, crit damage and dodge
        // stay fractional.
        info.hp = Mathf.FloorToInt(hp);
        info.attack = Mathf.FloorToInt(atk);
        info.defense = Mathf.FloorToInt(def);
        info.critchance = critchance;
        info.critDmgMultiple = critDmgMultiple;
        info.dodge = dodge;
        return info;
    }

    /// <summary>
    /// Jewel power reads rate row 20 + powerLevel, a different offset from the + 10 in
    /// getMonsterDynamicProperty, so power 3 reads row 23; zero or negative power returns null. A
    /// missing row throws KeyNotFoundException.
    /// </summary>
    public PropertyAttributeRate getRateForJewelPower(int powerLevel)
    {
        if (powerLevel > 0)
        {
            return _monsterAttirbuteRateMap[20 + powerLevel];
        }

        return null;
    }

    #region TEST AND VALIDATE

    /// <summary>
    /// Meant to run after init; problems surface as exceptions from dictionary lookups or from each
    /// mission's own validate.
    /// </summary>
    public void validate()
    {
        this.validateBattle();
        this.validateBilling();
        validateMonsterFuseBox();
    }


    /// <summary>
    /// Every reward id in the two fuse boxes named by the global settings must be a monster id; the
    /// lookup results are discarded, and only the KeyNotFoundException on a missing box or monster
    /// matters.
    /// </summary>
    void validateMonsterFuseBox()
    {
        // from 3 stars to 4 stars
        int boxId = (int)_gamePropertyData.propertyGlobal.fuse_box_4_3t;
        PropertyDropBoxNormal box = dropBoxMap[boxId];
        foreach (var b in box.propertyRewardList)
        {
            var mtg = configMonsterMap[b.id];
        }

        // from 4 stars to 5 stars
        boxId = (int)_gamePropertyData.propertyGlobal.fuse_box_5_3t;
        box = dropBoxMap[boxId];
        foreach (var b in box.propertyRewardList)
        {
            var mtg = configMonsterMap[b.id];
        }
    }

    /// <summary>
    /// For each tab-3 shop item, fetches the billing product whose shopItemId equals the item's id
    /// and sums reward counts per item id into one dictionary for the shop item and one for the
    /// billing product.
    /// </summary>
    void validateBilling()
    {
        foreach (var configShopItem in propertyShopItemMap[3])
        {
            var billingProduct = getConfigBillingProduct(configShopItem.id);
            Dictionary<int, int> ids = new Dictionary<int, int>();
            Dictionary<int, int> ids2 = new Dictionary<int, int>();

            foreach (var i in configShopItem.reward)
            {
                if (!ids.ContainsKey(i.id))
                {
                    ids.Add(i.id, 0);
                }
                ids[i.id] += i.count;
            }

            foreach (var prop in billingProduct.rewards)
            {
                if (!ids2.ContainsKey(prop.id))
                {
                    ids2.Add(prop.id, 0);
                }
                ids2[prop.id] += prop.count;
            }
        }
    }

    /// <summary>
    /// Delegates to each mission's validate, across every map and mission key.
    /// </summary>
    void validateBattle()
    {
        foreach (var config in configMissionMap.Values)
        {
            config.validate();
        }
    }
    #endregion
}

/*
 * Holds the signed-in player's state in a shared instance that inst creates on first access. init
 * copies basic fields from a BeanUser, builds one model object per game system from it, and then
 * loads and checks the tutorial. reset clears the stored bean, recreates the static-field model
 * and restores the fixed level thresholds that the unlock checks and getNextUnlockInfo read. The
 * addReward overloads route rewards into property and modelMonster. Many properties read straight
 * through to the stored bean, so they need init to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using VALRARIX;


public class GameUser{
    private static GameUser _inst;
    /// <summary>
    /// Static and replaced on every reset, including the one run by the constructor, so creating
    /// any GameUser swaps it for every reader.
    /// </summary>
    public static ModelStaticField modelStaticField{get; private set;}

    public ModelProperty property{get; private set;}          // 资源
    public ModelMonster modelMonster{get; private set;}      // 模型
    public ModelFarm modelFarm{get; private set;}        // 模型
    public ModelSpecialShop modelSpecialShop{ get; private set; }
    public ModelQuest modelQuest{get; private set;}      // 模型
    public ModelSpirit modelSpirit{get; private set;}      // 模型
    public ModelCampaign modelCampaign{get; private set;}  // 模型
    public ModelDungeon modelDungeon{get; private set;}    // 模型
    public ModelExpedition modelExpedition {get; private set;} // 模型
    public ModelTower modelTower {get; private set;} // 模型
    public ModelMailBox modelMailBox {get; private set;}
    public ModelLeaderBoard modelLeaderBoard {get; private set;} // 模型
    public ModelSocial modelSocial {get; private set;}
    public ModelTutorial modelTutorial{get; private set;}
    public ModelVisit modelVisit {get; private set;}

    public string playerName { get; private set; }
    public bool isFirstLogInToday{get; private set;}
    public int monthlyLoginTimes{get; private set;}
    public bool isDailyGiftUnlocked{get; private set;}
    public long nextCollectFreeMonsterTime{get; private set;}

    public long maintenanceTime;

    public static GameUser inst{
        get{
            if(_inst == null) _inst = new GameUser();
            return _inst;
        }
    }

    /// <summary>
    /// Filled by setUnlock and compared against property.level; they stay 0 until setUnlock runs.
    /// </summary>
    public int dailyBonusUnlockLevel { get; private set; }
    public int questUnlockLevel { get; private set; }
    public int farmUnlockLevel { get; private set; }
    public int dungeonUnlockLevel { get; private set; }
    public int towerUnlockLevel { get; private set; }
    public int fuseUnlockLevel { get; private set; }


    /// <summary>
    /// A snapshot of property.level taken by updateLevelInMenu, so getNextUnlockInfo reports
    /// against the level at that moment, not the live level.
    /// </summary>
    public int levelInMenu { get; private set; }
    public int totalBoughtGems { get; set; }    // 购买宝石的总数

    private BeanUser _beanUser;
    /// <summary>
    /// Running reset here sets the thresholds before init; without it they would be 0 and every
    /// level check would pass.
    /// </summary>
    public GameUser(){
        reset();
    }

    /// <summary>
    /// Order matters: property must exist before isDailyGiftUnlocked reads property.level, and the
    /// tutorial is loaded last, after every other model has been built.
    /// </summary>
    public void  init( BeanUser beanUser){
        _beanUser = beanUser;
        this.playerName = beanUser.playerName;
        totalBoughtGems = beanUser.totalBoughtGems;
        isFirstLogInToday = beanUser.firstTimeDailyLogin;
        monthlyLoginTimes = beanUser.monthlyLoginTimes;
        // The next free-monster claim is the last claim time plus one day in milliseconds, e.g.
        // 1,000,000 becomes 87,400,000.
        nextCollectFreeMonsterTime = (long)beanUser.lastShopMonsterTime + 86400000L;

        //用户资产
        property = new ModelProperty(beanUser);
        //任务
        modelQuest = new ModelQuest();
        modelQuest.init(beanUser);
        //怪物
        modelMonster = new ModelMonster();
        if( beanUser != null ){
            modelMonster.initWithUser(beanUser);
        }
        //其他系统
        modelCampaign = new ModelCampaign(beanUser);
        modelFarm = new ModelFarm(beanUser);
        modelSpecialShop = new ModelSpecialShop(beanUser);
        modelSpirit = new ModelSpirit(beanUser);
        modelDungeon = new ModelDungeon(beanUser);
        modelExpedition = new ModelExpedition(beanUser);
        modelTower = new ModelTower(beanUser);
        modelMailBox = new ModelMailBox(beanUser);
        modelLeaderBoard = new ModelLeaderBoard(beanUser);
        modelSocial = new ModelSocial(beanUser);
        modelVisit = new ModelVisit();

        // Evaluated only here, so it does not change if the level rises later. For example, level
        // 3 with monthlyLoginTimes 0 gives false, and level 3 with 1 gives true.
        isDailyGiftUnlocked = property.level >= dailyBonusUnlockLevel && inst.monthlyLoginTimes >= 1;

        // 本地教程相关，教程数据和脚本载入
        modelTutorial = new ModelTutorial(beanUser);
        //载入游戏脚本
        modelTutorial.initScript(); 
        //检测游戏是否进行新手战斗
        modelTutorial.checkStart();
    }

    /// <summary>
    /// True once init has stored a bean. reset makes it false again, and update checks it before
    /// touching property.
    /// </summary>
    public bool isInited(){
        return _beanUser != null;
    }

    /// <summary>
    /// Dropping the bean makes the pass-through properties unusable until init is called again.
    /// </summary>
    public void reset(){
        _beanUser = null;
        modelStaticField = new ModelStaticField();
		setUnlock();
    }


    /// <summary>
    /// Reads the bean directly, so using it before init or after reset throws
    /// NullReferenceException.
    /// </summary>
    public string uid{ 
        get { return _beanUser.uid; }
    }

    public void setName(string name){
        this.playerName = name;
    }

    /// <summary>
    /// Null or empty lists are ignored, so callers need not check them.
    /// </summary>
    public void addReward(List<PB.PropertyItemBean> normalList, ItemPurpose purpose) {
        if(normalList != null && normalList.Count > 0) property.addReward(normalList, purpose);
    }
    /// <summary>
    /// Passes null monster and jewel lists, which the full overload skips.
    /// </summary>
    public void addReward(List<VALRARIX.BeanItem> normalList, ItemPurpose purpose) {
        addReward(normalList, null, null, purpose);
    }
    /// <summary>
    /// Each list is handled on its own. Monsters are added one per entry, and jewels pass id,
    /// typeId, monsterId and power in that order.
    /// </summary>
    public void addReward(List<VALRARIX.BeanItem> normalList, List<VALRARIX.BeanMonsterReward> monsterList, List<VALRARIX.BeanJewel> jewelList, ItemPurpose purpose){
        if(normalList != null && normalList.Count > 0) property.addReward(normalList, purpose);
        if(monsterList != null && monsterList.Count > 0) {
            for(int i = 0; i < monsterList.Count; i ++){
                modelMonster.addMonster(monsterList[i].typeId, monsterList[i].id, monsterList[i].star);
            }
        }
        if(jewelList != null && jewelList.Count > 0){
            for(int i = 0; i < jewelList.Count; i ++){
            modelMonster.addJewel(jewelList[i].id, jewelList[i].typeId, jewelList[i].monsterId, jewelList[i].power);
            }
        }
    }

    /// <summary>
    /// rewards itself must not be null because Count is read at once. Each entry's three lists go
    /// through the full overload.
    /// </summary>
    public void addReward(List<BeanReward> rewards, ItemPurpose purpose){
        for(int i = 0;i < rewards.Count;i++){
            addReward(rewards[i].rewards, rewards[i].monsterReward, rewards[i].jewelRewards, purpose);
        }
    }

    public bool IsSpender{
        get{
            return totalBoughtGems > 0;
        }
    }

    /// <summary>
    /// TotalDays is truncated toward zero, so 36 hours after createdTime gives 1.
    /// </summary>
    public int DaysSinceInstall{
        get{
            return (int)(DateTime.UtcNow - UtilDateTime.ConvertFromUnixTimestamp(_beanUser.createdTime)).TotalDays;
        }
    }

    public List<string> purchasedList{
        get{
            return _beanUser.purchasedList;
        }
    }

    public List<string> boughtBundles {
        get{ return _beanUser.boughtBundles; }
    }

    /// <summary>
    /// The setter writes into the bean, so the new value is seen by anything else holding the same
    /// bean.
    /// </summary>
    public ulong monthlyCardTime{
        get{ return _beanUser.monthlyCardTime; }
        set{ _beanUser.monthlyCardTime = value; }
    }

    public int SessionNo{
        get{
            return _beanUser.sessionNo;
        }
    }

    public string RigisteredDeviceId{
        get{
            return _beanUser.deviceId;
        }
    }

    public BeanDynamicServerData DynamicServerData{
        get{
            return _beanUser.dynamicServerData;
        }
    }

    /// <summary>
    /// If the PvE team has no leader id above 0, this falls back to the first monster in allMap.
    /// Linq First throws when allMap is empty.
    /// </summary>
    public ConfigMonster PvELeader{
        get{
            ConfigMonster leaderConfig = null;
            int leaderId = GameUser.inst.modelMonster.getTeam(AssetType.BATTLE_PVE).leaderId;
            if(leaderId <= 0){
                leaderConfig = GameUser.inst.modelMonster.allMap.Values.First().configMonster;
            }else{
                leaderConfig = GameUser.inst.modelMonster.getMonster(leaderId).configMonster;
            }
            return leaderConfig;
        }
    }

    /// <summary>
    /// Resets the claim time to server time plus one day in milliseconds, whatever the previous
    /// value was.
    /// </summary>
    public void onClaimFreeMonster(){
        nextCollectFreeMonsterTime = RpcProxy.inst.getServerTimeMS() + 86400000;
    }

    /// <summary>
    /// Each call increments the count and posts one mail only while the count is at most 28. The
    /// mail uses the first reward of item count-1, so going from 4 to 5 gives mail id 1005 with the
    /// reward from items[4].
    /// </summary>
    public void debugDailyBonus(){
        monthlyLoginTimes++;
        if(monthlyLoginTimes <= 28){
            ConfigDailyBonus config = GamePropertyPool.inst.beanData.configDailyBonus;
            VALRARIX.BeanMail mail = new VALRARIX.BeanMail();
            mail.id = 1000 + monthlyLoginTimes;
            mail.typeId = 3;
            mail.item = new VALRARIX.BeanItem();
            mail.item.id = config.items[monthlyLoginTimes - 1].rewardList[0].id;
            mail.item.number = config.items[monthlyLoginTimes - 1].rewardList[0].count;

            mail.senderSnapshot = new VALRARIX.BeanFriendSnapshot();
            mail.senderSnapshot.userName = "debug";
            mail.senderId = "offline";
            List<VALRARIX.BeanMail> mails = new List<VALRARIX.BeanMail>();
            mails.Add(mail);
            inst.modelMailBox.receiveMails(mails);
        }
    }

    public bool isQuestUnlocked(){
        return property.level >= questUnlockLevel;
    }

    /// <summary>
    /// True if any one of PvP, dungeon or tower is open.
    /// </summary>
    public bool isChallengeUnlocked(){
        return isPvpUnlocked() || isDungeonUnlocked() || isTowerUnlocked();
    }

    public bool isFarmUnlocked(){
        return property.level >= farmUnlockLevel;
    }

    public bool isPvpUnlocked() {
        // Depends on a campaign mission state rather than on player level.
        return modelCampaign.getMissionState(1, 8, 1) == 0;
    }

    public bool isDungeonUnlocked(){
        return property.level >= dungeonUnlockLevel;
    }

    public bool isTowerUnlocked(){
        return property.level >= towerUnlockLevel;
    }

    public bool isFuseUnlocked() {
        return property.level >= fuseUnlockLevel;
    }

    /// <summary>
    /// The values rise in the same order that getNextUnlockInfo tests them, so it reports the
    /// nearest locked feature. Changing one value means keeping that order.
    /// </summary>
    public void setUnlock(){
        farmUnlockLevel = 2;
        dailyBonusUnlockLevel = 3;
        questUnlockLevel = 4;
        towerUnlockLevel = 6;
        fuseUnlockLevel = 8;
        dungeonUnlockLevel = 12;
    }

    /// <summary>
    /// Energy is updated only after init; before that, property is null.
    /// </summary>
    public void update(){
        if(isInited()){
            property.updateEnergy();
        }
    }

    public void updateLevelInMenu(){
        this.levelInMenu = GameUser.inst.property.level;
    }

    /// <summary>
    /// Returns the first threshold above the level. For example, level 5 passes farm 2, daily 3 and
    /// quest 4, then stops at tower and shows 6.
    /// </summary>
    public string getNextUnlockInfo(){
        int level = levelInMenu;
        if(level < farmUnlockLevel) return LangManager.inst.getText("LEVEL_UNLOCK_FARM", farmUnlockLevel);
        if(level < dailyBonusUnlockLevel) return LangManager.inst.getText("LEVEL_UNLOCK_DAILY", dailyBonusUnlockLevel);
        if(level < questUnlockLevel) return LangManager.inst.getText("LEVEL_UNLOCK_QUEST", questUnlockLevel);
        if(level < towerUnlockLevel) return LangManager.inst.getText("LEVEL_UNLOCK_TOWER", towerUnlockLevel);
        if(level < fuseUnlockLevel) return LangManager.inst.getText("LEVEL_UNLOCK_FUSE", fuseUnlockLevel);
        if(level < dungeonUnlockLevel) return LangManager.inst.getText("LEVEL_UNLOCK_DUNGEON", dungeonUnlockLevel);
        return LangManager.inst.getText("LEVEL_UNLOCK_ALL");
    }
}

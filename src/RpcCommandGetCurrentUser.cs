/// <summary>
/// Loads the current user's profile. Online, it sends the locally stored user id as a
/// GetCurrentUser request and forwards both callbacks. Offline, it builds a complete BeanUser in
/// memory: fixed currency, level and map values, three energy entries and four base monsters. When
/// debugTutorialStep is at least 6 it adds a large roster with teams, spirits, a stocked inventory
/// and random jewels. Last, the private init helpers fill the shop, daily quests, mail, social and
/// bundle sections before the wrapped response goes to the success callback. The public static
/// debug fields are shared by all instances and are read when executeOffline runs.
/// </summary>
public class RpcCommandGetCurrentUser : RpcCommand {
    public static bool hasLocalProfile;
    /// <summary>
    /// Copied directly into the offline user's tutorialStep. A value of 6 or more also switches on
    /// the extended offline roster and items.
    /// </summary>
    public static int debugTutorialStep;
    /// <summary>
    /// When true, the offline user's miniTutorialStep is set to int.MaxValue. Otherwise this method
    /// does not set it.
    /// </summary>
    public static bool debugMini;
    public static bool debugUnlock;
    private System.Action<RpcSuccessParam> _onSuccess;
    /// <summary>
    /// Used only on the online path, where it is handed to push. The offline path never calls it.
    /// </summary>
    private System.Action<int> _onFail;
    public RpcCommandGetCurrentUser(System.Action<RpcSuccessParam> onSuccess, System.Action<int> onFail) {
        _onSuccess = onSuccess;
        _onFail = onFail;
    }
    protected override void executeOnline() {
        VALRARIX.MessageGetCurrentUser message = new VALRARIX.MessageGetCurrentUser();
        // Reads the stored user id from local data, with string.Empty passed as the fallback
        // argument.
        message.uid = LocalDataHelper.instance.getDataByKey<string>("caldalioID", string.Empty);
        // Passes 0 as the time argument, where most commands here pass
        // RpcProxy.inst.getServerTimeMS(). It is also one of the few commands that hand over a
        // failure callback.
        RpcProxy.inst.push<VALRARIX.MessageGetCurrentUser>(this, message, VALRARIX.RpcType.GetCurrentUser, 0L, true, _onSuccess, _onFail, false);
    }
    protected override void executeOffline() {
        // Values come from literals, the loaded config lists, the clock and UnityEngine.Random.
        // Only the clock and the random draws make repeated offline loads differ.
        VALRARIX.ResponseGetCurrentUser response = new VALRARIX.ResponseGetCurrentUser();
        response.user = new VALRARIX.BeanUser();
        response.user.gold = 900000;
        response.user.xp = 0;
        response.user.level = 1;
        response.user.playerName = "offline";
        response.user.pvpScore = 900;
        response.user.firstTimeDailyLogin = true;
        response.user.monthlyLoginTimes = 1;
        response.user.tutorialStep = debugTutorialStep;
        if (debugMini) {
            // int.MaxValue is larger than any other int, so every comparison of the form
            // miniTutorialStep >= n holds.
            response.user.miniTutorialStep = int.MaxValue;
        }
        // Map progress is fixed at mission 5 of map 4 on difficulty 1, whatever the tutorial step.
        response.user.mapInfos = new VALRARIX.BeanMapInfo();
        response.user.mapInfos.missionId = 5;
        response.user.mapInfos.mapId = 4;
        response.user.mapInfos.difficulty = 1;
        VALRARIX.BeanEnergy energy = new VALRARIX.BeanEnergy();
        energy.id = (int)ItemID.ENERGY;
        energy.count = 50;
        // Energy timestamps take UtilDateTime.time divided by 1000, and the integer division drops
        // the remainder. The mail, friend and request timestamps below keep the undivided value,
        // so the two groups are on different scales.
        energy.lastUpdateTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow) / 1000ul;
        response.user.energy.Add(energy);
        // A new BeanEnergy is made before each entry. Reusing the previous object would make the
        // list hold one instance several times, all showing the last values written.
        energy = new VALRARIX.BeanEnergy();
        energy.id = 5;
        energy.count = 4;
        energy.lastUpdateTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow) / 1000ul;
        response.user.energy.Add(energy);
        energy = new VALRARIX.BeanEnergy();
        energy.id = 6;
        energy.count = 4;
        energy.lastUpdateTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow) / 1000ul;
        response.user.energy.Add(energy);
        response.user.gems = 900000;
        response.user.tree = new VALRARIX.BeanTree();
        // These four base monsters fill indices 0 to 3 of the monsters list, and the team code
        // below depends on that count.
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3635, 0, 3, 1, 0, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3034, 0, 3, 1, 0, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3032, 0, 3, 1, 0, 0));
        response.user.monsters.Add(ModelMonster.createMonsterServerBean(3041, 0, 3, 1, 0, 0));
        // This runs for every tutorial step, so the inventory always starts with one entry of id
        // 2000 and count 1.
        addCollectible(2000, 1, response.user);
        // At tutorial step 6 or later the user gets 53 more monster entries, two battle teams, a
        // team group, five spirits, a stocked inventory and 30 jewels. Below 6, only the base
        // content above is present. Several first arguments repeat, such as 3635, 3030 and 3031,
        // and each call adds its own entry.
        if (debugTutorialStep >= 6) {
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3030, 0, 3, 30, 500, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3031, 0, 3, 30, 500, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3635, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3026, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3027, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3028, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3029, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3030, 0, 3, 30, 500, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3031, 0, 3, 30, 500, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3032, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3033, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3034, 0, 3, 30, 500, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3035, 0, 3, 30, 500, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3036, 0, 3, 30, 500, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3037, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3038, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3039, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3040, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3041, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3042, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3043, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3044, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3321, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3322, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3323, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3324, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3325, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3326, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3327, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3328, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3329, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3330, 0, 5, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3331, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3332, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3333, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3334, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3335, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3336, 0, 3, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3626, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3628, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3629, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3630, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3631, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3632, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3633, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3634, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3635, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3636, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3637, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3638, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3639, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3640, 0, 6, 1, 0, 0));
            response.user.monsters.Add(ModelMonster.createMonsterServerBean(3641, 0, 6, 1, 0, 0));
            // monsters[4], [5] and [6] are the first three beans added in this block, built from
            // 3030, 3031 and 3635, because the base monsters fill indices 0 to 3. Adding or
            // reordering monsters before this point changes who leads and fills both teams.
            VALRARIX.BeanTeam team = new VALRARIX.BeanTeam();
            // Team types 1 and 2 share the same leader and three members and differ only in
            // spiritId, 873 against 872. Both values are among the spirit type ids added below.
            team.teamType = 1;
            team.spiritId = 873;
            team.leaderId = response.user.monsters[4].id;
            team.monsters.Add(response.user.monsters[4].id);
            team.monsters.Add(response.user.monsters[5].id);
            team.monsters.Add(response.user.monsters[6].id);
            response.user.battleTeam.Add(team);
            team = new VALRARIX.BeanTeam();
            team.teamType = 2;
            team.spiritId = 872;
            team.leaderId = response.user.monsters[4].id;
            team.monsters.Add(response.user.monsters[4].id);
            team.monsters.Add(response.user.monsters[5].id);
            team.monsters.Add(response.user.monsters[6].id);
            response.user.battleTeam.Add(team);
            VALRARIX.BeanTeamGroup teamGroup = new VALRARIX.BeanTeamGroup();
            teamGroup.teamUse = 1;
            teamGroup.teamSave = 1;
            response.user.battleTeamGroup.Add(teamGroup);
            // Adds five spirits with type ids 870 to 874, all at level 1. A fresh bean is made for
            // each so the list holds distinct objects.
            VALRARIX.BeanSpirit spirit = new VALRARIX.BeanSpirit();
            spirit.typeId = 870;
            spirit.level = 1;
            response.user.spirits.Add(spirit);
            spirit = new VALRARIX.BeanSpirit();
            spirit.typeId = 871;
            spirit.level = 1;
            response.user.spirits.Add(spirit);
            spirit = new VALRARIX.BeanSpirit();
            spirit.typeId = 872;
            spirit.level = 1;
            response.user.spirits.Add(spirit);
            spirit = new VALRARIX.BeanSpirit();
            spirit.typeId = 873;
            spirit.level = 1;
            response.user.spirits.Add(spirit);
            spirit = new VALRARIX.BeanSpirit();
            spirit.typeId = 874;
            spirit.level = 1;
            response.user.spirits.Add(spirit);
            // Each essence, food and monster-piece id from the loaded config gets 10000 units.
            // addCollectible never merges, so an id found in more than one list, or equal to the
            // 2000 added earlier, produces a separate inventory entry.
            foreach (int essenceId in GamePropertyPool.inst.beanData.allEssenceIdList) {
                addCollectible(essenceId, 10000, response.user);
            }
            foreach (int foodId in GamePropertyPool.inst.beanData.allFoodIdList) {
                addCollectible(foodId, 10000, response.user);
            }
            foreach (int pieceId in GamePropertyPool.inst.beanData.allMonsterPieceIdList) {
                addCollectible(pieceId, 10000, response.user);
            }
            addCollectible(18, 100, response.user);
            // Adds 30 jewels with ids 0 to 29. The int overload of UnityEngine.Random.Range
            // excludes its upper bound, so the first term is 0 to 16, and Range(0, 10) <= 5 holds
            // for 6 of its 10 values. Each type id therefore lands in 7000 to 7016, or in 7200 to
            // 7216 with 60 percent chance. For example, draws of 4 and 7 give 7004, and draws of 4
            // and 3 give 7204.
            for (int index = 0; index < 30; index++) {
                VALRARIX.BeanJewel jewel = new VALRARIX.BeanJewel();
                jewel.id = index;
                jewel.typeId = 7000 + UnityEngine.Random.Range(0, 17) + (UnityEngine.Random.Range(0, 10) <= 5 ? 200 : 0);
                response.user.jewels.Add(jewel);
            }
        }
        // These helpers run for every tutorial step. initDailyQuest appends to the existing
        // dailyQuest list, and the other four each replace their own section with a new object.
        // They touch separate fields, so their order here does not change the result.
        initSpecialShop(response.user);
        initDailyQuest(response.user);
        initMailBox(response.user);
        initSocial(response.user);
        initDynamicServerData(response.user);
        // _onSuccess is invoked without a null check, so the offline path needs a non-null success
        // callback.
        _onSuccess.Invoke(new RpcSuccessParam(RpcProxy.getBeanData<VALRARIX.ResponseGetCurrentUser>(response), this));
    }
    /// <summary>
    /// Adds one BeanQuest, carrying only the id, for every configured quest whose tierId is 5.
    /// Quests of other tiers are skipped, and the order follows the dictionary's value enumeration.
    /// </summary>
    private void initDailyQuest(VALRARIX.BeanUser user) {
        System.Collections.Generic.Dictionary<int, ConfigQuest> questMap = GamePropertyPool.inst.beanData.configQuestMap;
        foreach (ConfigQuest quest in questMap.Values) {
            if (quest.tierId == 5) {
                VALRARIX.BeanQuest beanQuest = new VALRARIX.BeanQuest();
                beanQuest.id = quest.id;
                user.dailyQuest.Add(beanQuest);
            }
        }
    }
    private void initSpecialShop(VALRARIX.BeanUser user) {
        user.specialShop = new VALRARIX.BeanSpecialShop();
        // Builds eight slots indexed 1 to 8. Slots 1 to 4 start unlocked and use item id 2 for
        // both cost and reward, while slots 5 to 8 start locked and use item id 19. Both amounts
        // are 10 times the index: slot 3 costs and gives 30 of id 2, and slot 6 costs and gives 60
        // of id 19.
        for (int index = 1; index <= 8; index++) {
            VALRARIX.BeanSpecialShopSlot slot = new VALRARIX.BeanSpecialShopSlot();
            slot.index = index;
            slot.unlocked = index <= 4;
            slot.bought = false;
            // Cost and reward are two separate BeanItem objects even though their values match, so
            // changing one does not alter the other.
            VALRARIX.BeanItem cost = new VALRARIX.BeanItem();
            cost.number = 10 * index;
            cost.id = index > 4 ? 19 : 2;
            VALRARIX.BeanItem reward = new VALRARIX.BeanItem();
            reward.number = 10 * index;
            reward.id = index > 4 ? 19 : 2;
            slot.cost = cost;
            slot.reward = reward;
            user.specialShop.slots.Add(slot);
        }
    }
    /// <summary>
    /// Appends a new inventory entry on every call without looking for an existing entry with the
    /// same id, so counts for repeated ids are never summed.
    /// </summary>
    private void addCollectible(int id, int count, VALRARIX.BeanUser user) {
        VALRARIX.BeanItem item = new VALRARIX.BeanItem();
        item.id = id;
        item.number = count;
        user.inventoryItems.Add(item);
    }
    /// <summary>
    /// Replaces the mail box with six mails numbered 1 to 6, with typeIds 1, 1, 3, 4, 5 and 6. Each
    /// mail carries one attached item and a sender snapshot and is stamped with the undivided
    /// UtilDateTime.time value.
    /// </summary>
    private void initMailBox(VALRARIX.BeanUser user) {
        user.mailBox = new VALRARIX.BeanMailBox();
        VALRARIX.BeanMail mail = new VALRARIX.BeanMail();
        mail.id = 1;
        mail.typeId = 1;
        mail.senderSnapshot = new VALRARIX.BeanFriendSnapshot();
        mail.senderSnapshot.userName = "Alex Morgan";
        mail.senderSnapshot.userAvatar = "monster_3002";
        mail.sentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
        mail.item = new VALRARIX.BeanItem();
        mail.item.id = (int)ItemID.GEM;
        mail.item.number = 999;
        user.mailBox.mails.Add(mail);
        mail = new VALRARIX.BeanMail();
        mail.id = 2;
        mail.typeId = 1;
        mail.senderSnapshot = new VALRARIX.BeanFriendSnapshot();
        mail.senderSnapshot.userName = "Leardboard Manager";
        // Four of the six senders have a null avatar; only mails 1 and 3 set one.
        mail.senderSnapshot.userAvatar = null;
        mail.sentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
        mail.item = new VALRARIX.BeanItem();
        mail.item.id = (int)ItemID.GEM;
        mail.item.number = 999;
        user.mailBox.mails.Add(mail);
        mail = new VALRARIX.BeanMail();
        mail.id = 3;
        mail.typeId = 3;
        mail.senderSnapshot = new VALRARIX.BeanFriendSnapshot();
        mail.senderSnapshot.userName = "John Doe";
        mail.senderSnapshot.userAvatar = "monster_3013";
        mail.sentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
        mail.item = new VALRARIX.BeanItem();
        mail.item.id = (int)ItemID.GOLD;
        mail.item.number = 200;
        user.mailBox.mails.Add(mail);
        mail = new VALRARIX.BeanMail();
        mail.id = 4;
        mail.typeId = 4;
        mail.senderSnapshot = new VALRARIX.BeanFriendSnapshot();
        mail.senderSnapshot.userName = "Caldalio Group";
        mail.senderSnapshot.userAvatar = null;
        mail.sentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
        mail.item = new VALRARIX.BeanItem();
        mail.item.id = 18;
        mail.item.number = 200;
        user.mailBox.mails.Add(mail);
        mail = new VALRARIX.BeanMail();
        mail.id = 5;
        mail.typeId = 5;
        mail.senderSnapshot = new VALRARIX.BeanFriendSnapshot();
        mail.senderSnapshot.userName = "Caldalio Group";
        mail.senderSnapshot.userAvatar = null;
        mail.sentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
        mail.item = new VALRARIX.BeanItem();
        mail.item.id = 6;
        mail.item.number = 300;
        user.mailBox.mails.Add(mail);
        mail = new VALRARIX.BeanMail();
        mail.id = 6;
        mail.typeId = 6;
        mail.senderSnapshot = new VALRARIX.BeanFriendSnapshot();
        mail.senderSnapshot.userName = "Caldalio Group";
        mail.senderSnapshot.userAvatar = null;
        mail.sentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
        mail.item = new VALRARIX.BeanItem();
        mail.item.id = 5;
        mail.item.number = 10;
        user.mailBox.mails.Add(mail);
    }
    /// <summary>
    /// Replaces the social section with 50 friends, user_0 to user_49, whose level equals their
    /// index. user_0 and user_1 are also described in facebookFriendsInfo, and user_2 to user_49 go
    /// to inGameFriendIds, so each friend id appears in exactly one of those two lists. Three
    /// recommended users, two received requests and three sent requests follow.
    /// </summary>
    private void initSocial(VALRARIX.BeanUser user) {
        user.social = new VALRARIX.BeanSocial();
        user.social.claimedFacebookRewards.Add(10);
        for (int i = 0; i < 50; i++) {
            VALRARIX.BeanFriend friend = new VALRARIX.BeanFriend();
            friend.userId = "user_" + i;
            friend.userSnapshot = new VALRARIX.BeanFriendSnapshot();
            friend.userSnapshot.userName = "Player " + i;
            friend.userSnapshot.userAvatar = "monster_3013";
            friend.userSnapshot.userLevel = i;
            // UnityEngine.Random.value lies in [0, 1], so the subtracted offset runs from 0 to
            // 8,640,000,000, which is 100 days counted in milliseconds. The float product is
            // truncated when cast to ulong.
            friend.userSnapshot.lastLoginTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow) - (ulong)(UnityEngine.Random.value * 100f * 24f * 3600f * 1000f);
            friend.lastGiftSentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            user.social.friendships.Add(friend);
        }
        for (int i = 0; i < 2; i++) {
            VALRARIX.BeanFriendSocialInfo info = new VALRARIX.BeanFriendSocialInfo();
            info.inGameId = "user_" + i;
            // This is string concatenation, not addition: i = 0 gives "1000000000" and i = 1 gives
            // "1000000001".
            info.snUserId = "100000000" + i;
            info.snUserName = "FB User " + i;
            info.snUserPicture = string.Empty;
            user.social.facebookFriendsInfo.Add(info);
        }
        // Starting at 2 leaves out user_0 and user_1, the two ids already listed in
        // facebookFriendsInfo.
        for (int i = 2; i < 50; i++) {
            user.social.inGameFriendIds.Add("user_" + i);
        }
        for (int i = 0; i < 3; i++) {
            VALRARIX.BeanFriend recommended = new VALRARIX.BeanFriend();
            recommended.userId = "recomm_user_" + i;
            recommended.userSnapshot = new VALRARIX.BeanFriendSnapshot();
            recommended.userSnapshot.userName = "RECOMM Player " + i;
            recommended.userSnapshot.userAvatar = "monster_3002";
            recommended.userSnapshot.userLevel = i;
            recommended.userSnapshot.lastLoginTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            recommended.lastGiftSentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            user.social.recommendatedFriends.Add(recommended);
        }
        for (int i = 0; i < 2; i++) {
            // Request senders and receivers get no avatar, unlike friends and recommended users.
            VALRARIX.BeanFriend sender = new VALRARIX.BeanFriend();
            sender.userId = "in_user_" + i;
            sender.userSnapshot = new VALRARIX.BeanFriendSnapshot();
            sender.userSnapshot.userName = "IN Player " + i;
            sender.userSnapshot.userLevel = i;
            sender.userSnapshot.lastLoginTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            sender.lastGiftSentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            VALRARIX.BeanFriendRequest request = new VALRARIX.BeanFriendRequest();
            request.friend = sender;
            request.requestTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            user.social.receivedRequests.Add(request);
        }
        for (int i = 0; i < 3; i++) {
            VALRARIX.BeanFriend receiver = new VALRARIX.BeanFriend();
            receiver.userId = "out_user_" + i;
            receiver.userSnapshot = new VALRARIX.BeanFriendSnapshot();
            receiver.userSnapshot.userName = "OUT Player " + i;
            receiver.userSnapshot.userLevel = i;
            receiver.userSnapshot.lastLoginTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            receiver.lastGiftSentTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            VALRARIX.BeanFriendRequest request = new VALRARIX.BeanFriendRequest();
            request.friend = receiver;
            request.requestTime = (ulong)UtilDateTime.time(System.DateTime.UtcNow);
            user.social.sentRequests.Add(request);
        }
    }
    /// <summary>
    /// Replaces the dynamic server data with a starter bundle that expires after 7 days and three
    /// special deals that share one start and end time string. In every bundle, bundleId and
    /// productId are the same string.
    /// </summary>
    private void initDynamicServerData(VALRARIX.BeanUser user) {
        user.dynamicServerData = new VALRARIX.BeanDynamicServerData();
        VALRARIX.BeanBundle starterBundle = new VALRARIX.BeanBundle();
        starterBundle.bundleId = "starter_bundle_01";
        starterBundle.productId = "starter_bundle_01";
        starterBundle.usdPrice = 7.49f;
        starterBundle.expireDays = 7;
        // Only the last two starter items carry a non-zero star range, 3 to 3 and 3 to 6.
        starterBundle.items.Add(createBundleItem(19, 100, 0, 0));
        starterBundle.items.Add(createBundleItem(2, 50000, 0, 0));
        starterBundle.items.Add(createBundleItem(1, 20, 0, 0));
        starterBundle.items.Add(createBundleItem(11, 1, 3, 3));
        starterBundle.items.Add(createBundleItem(12, 1, 3, 6));
        user.dynamicServerData.starterBundle = starterBundle;
        VALRARIX.BeanBundle deal1 = new VALRARIX.BeanBundle();
        deal1.bundleId = "special_deal_01";
        deal1.productId = "special_deal_01";
        deal1.usdPrice = 7.49f;
        deal1.startTime = "2016-06-01 00:00:00";
        deal1.endTime = "2016-07-01 00:00:00";
        // Deals 2 and 3 hold the same star ranges and differ from each other only in ids, price
        // and item 19 count. Across the three deals that count rises with price: 80, 450 and 900
        // for 7.49, 39.99 and 74.99.
        deal1.items.Add(createBundleItem(19, 80, 0, 0));
        deal1.items.Add(createBundleItem(17, 1, 4, 6));
        deal1.items.Add(createBundleItem(12, 1, 4, 4));
        user.dynamicServerData.specialDeals.Add(deal1);
        VALRARIX.BeanBundle deal2 = new VALRARIX.BeanBundle();
        deal2.bundleId = "special_deal_02";
        deal2.productId = "special_deal_02";
        deal2.usdPrice = 39.99f;
        deal2.startTime = "2016-06-01 00:00:00";
        deal2.endTime = "2016-07-01 00:00:00";
        deal2.items.Add(createBundleItem(19, 450, 0, 0));
        deal2.items.Add(createBundleItem(17, 1, 6, 6));
        deal2.items.Add(createBundleItem(12, 1, 5, 5));
        user.dynamicServerData.specialDeals.Add(deal2);
        VALRARIX.BeanBundle deal3 = new VALRARIX.BeanBundle();
        deal3.bundleId = "special_deal_03";
        deal3.productId = "special_deal_03";
        deal3.usdPrice = 74.99f;
        deal3.startTime = "2016-06-01 00:00:00";
        deal3.endTime = "2016-07-01 00:00:00";
        deal3.items.Add(createBundleItem(19, 900, 0, 0));
        deal3.items.Add(createBundleItem(17, 1, 6, 6));
        deal3.items.Add(createBundleItem(12, 1, 5, 5));
        user.dynamicServerData.specialDeals.Add(deal3);
    }
    /// <summary>
    /// starLow and starHigh default to 0, though every call in this class passes all four arguments
    /// explicitly.
    /// </summary>
    private VALRARIX.BeanBundleItem createBundleItem(int id, int count, int starLow = 0, int starHigh = 0) {
        VALRARIX.BeanBundleItem item = new VALRARIX.BeanBundleItem();
        item.id = id;
        item.count = count;
        item.starLow = starLow;
        item.starHigh = starHigh;
        return item;
    }
}

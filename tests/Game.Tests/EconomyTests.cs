using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;
using Xunit;

// The economy jobs from the main menu: the orchard, the shop, the mail box and the daily bonus.
[Collection("Engine")]
public class EconomyTests : IDisposable
{
    const string Buttons = TestGame.MainScene + "/ComMainMenuButton(Clone)/";
    readonly TestGame _game = new TestGame();

    public void Dispose() => _game.Dispose();

    static void Tap(Transform t)
    {
        var data = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        UnityEngine.EventSystems.ExecuteEvents.Execute(t.gameObject, data, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
    }
    static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;
    // The message of the last request of that type the server received.
    T Sent<T>(RpcType type) => ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(_game.Server.ReceivedRequests.Last(r => r.rpcType == (int)type).data));
    bool Received(RpcType type) => EngineLoop.RunUntil(() => _game.Server.ReceivedRpcTypes.Contains((int)type), 5f);

    [Fact]
    public void OrchardStartsATreeAndCollectsItRipe()
    {
        _game.BootToMainMenu();
        TestGame.Tap(Buttons + "orchardBtn");
        EngineLoop.Run(0.2f);
        const string Tree = "UI/Normal/UINormalFarm(Clone)/contents/entryMask/entryContainer/ComFarmItem(Clone)/";
        Assert.Equal("Apple tree", Text(Tree + "nameTxt"));
        TestGame.Tap(Tree + "startBtn");
        Assert.True(Received(RpcType.StartTreeAppointment));
        Assert.Equal(900, Sent<MessageIntId>(RpcType.StartTreeAppointment).id);
        Assert.Equal(900, GameUser.inst.modelFarm.currentAppointment);
        Assert.InRange(GameUser.inst.modelFarm.getCurrentLeftSec(), 59 * 60, 60 * 60);

        float delta = EngineLoop.FrameDelta;
        try { EngineLoop.FrameDelta = 30 * 60; EngineLoop.Step(); EngineLoop.Step(); }
        finally { EngineLoop.FrameDelta = delta; }
        EngineLoop.Step();
        Assert.Null(GameObject.Find(Tree + "finishBtn"));
        Assert.Equal(0, GameUser.inst.modelFarm.getCurrentLeftSec());
        TestGame.Tap(Tree + "collectBtn");
        Assert.True(Received(RpcType.EndTreeAppointment));
        EngineLoop.Run(0.2f);
        Assert.Equal(0, GameUser.inst.modelFarm.currentAppointment);
        Assert.Equal(12500 + 500, GameUser.inst.property.getCount(2));
        Assert.Equal(3 + 1, GameUser.inst.property.getCount(2001)); // the tree's random reward, its first row: an apple
    }

    // One tree grows at a time; finishing it early costs a gem per started half hour (60 minutes left: 2).
    [Fact]
    public void OrchardFinishesATreeEarlyForGems()
    {
        _game.BootToMainMenu();
        ViewMgr.Open<UINormalFarm>();
        EngineLoop.Run(0.2f);
        var trees = GameObject.Find("UI/Normal/UINormalFarm(Clone)/contents/entryMask/entryContainer").transform;
        Tap(trees.GetChild(0).Find("startBtn"));
        Tap(trees.GetChild(1).Find("startBtn"));
        Assert.True(Received(RpcType.StartTreeAppointment));
        Assert.Equal(900, GameUser.inst.modelFarm.currentAppointment);
        EngineLoop.Run(0.2f);
        Tap(trees.GetChild(0).Find("finishBtn"));
        Assert.True(Received(RpcType.SpeedUpTreeAppointment));
        EngineLoop.Run(0.2f);
        Assert.Equal(1, _game.Server.ReceivedRpcTypes.Count(t => t == (int)RpcType.StartTreeAppointment));
        Assert.Equal(320 - 2, GameUser.inst.property.getCount(19));
        Assert.Equal(12500 + 500, GameUser.inst.property.getCount(2));
        Assert.Equal(0, GameUser.inst.modelFarm.currentAppointment);
    }

    [Fact]
    public void ShopBuysWithGemsAndARealMoneyItemEndsUnpaid()
    {
        _game.BootToMainMenu();
        TestGame.Tap(Buttons + "shopBtn");
        EngineLoop.Run(0.2f);
        const string Items = "UI/Normal/UINormalShop(Clone)/contents/rightContainer/entryMask/entryContainer/";
        Assert.Equal("Rare egg", Text(Items + "ComShopItem(Clone)/nameTxt"));
        TestGame.Tap(Items + "ComShopItem(Clone)");
        Assert.True(Received(RpcType.PurchaseItemInShop));
        Assert.Equal(3, Sent<MessagePurchaseItem>(RpcType.PurchaseItemInShop).itemId);
        EngineLoop.Run(0.2f);
        Assert.Equal(320 - 30, GameUser.inst.property.getCount(19));
        // The egg (drop box 30002) hatches its first row: a 3-star Vinet, which the reward box shows.
        var hatched = GameUser.inst.modelMonster.allMap.Values.Single(m => m.id > 10);
        Assert.Equal((3005, 3), (hatched.typeId, hatched.star));
        Assert.Equal("Vinet", Text("UI/Forward/UIBoxReward(Clone)/heroName"));

        // The gems tab sells for real money: the purchase goes through the store, which answers unpaid.
        Tap(GameObject.Find("UI/Normal/UINormalShop(Clone)/contents/rightContainer/tabContainer").transform.GetChild(2).Find("tabButton"));
        EngineLoop.Run(0.2f);
        TestGame.Tap(Items + "ComShopItem(Clone)");
        EngineLoop.Run(0.2f);
        Assert.Equal("Purchase failed", Text("UI/Forward/UIInfoPanel(Clone)/titleTxt"));
        Assert.Equal(320 - 30, GameUser.inst.property.getCount(19));
        Assert.Equal(RpcType.PurchaseItemInShop, (RpcType)_game.Server.ReceivedRpcTypes.Last());
    }

    // The shop's one-a-day egg (card icon_egg_2): once its box is closed (its model's render texture with it), the ratings
    // popup asks first if the player likes the game, its other containers hidden; "not really" shows the feedback container alone.
    [Fact]
    public void TheShopsEggOffersTheRatingsPopupWhoseChoiceShowsItsOwnContainer()
    {
        _game.BootToMainMenu();
        TestGame.Tap(Buttons + "shopBtn");
        EngineLoop.Run(0.2f);
        TestGame.Tap("UI/Normal/UINormalShop(Clone)/contents/rightContainer/entryMask/entryContainer/ComShopItem(Clone)[3]");
        EngineLoop.Run(6f);
        Texture boxTexture = GameObject.Find("UI/Forward/UIBoxReward(Clone)/demoContainer/prefabContainer").GetComponent<RawImage>().texture;
        Assert.True(boxTexture != null);
        TestGame.TapAndRun("UI/Forward/UIBoxReward(Clone)/Button");
        Assert.True(boxTexture == null);
        const string Entry = "UI/Forward/UIPopupRatings(Clone)/contents/rightContainer/innerImage/entryContainer/";
        Assert.Equal("Are you enjoying the game?", Text(Entry + "LikeContainer/Text"));
        Assert.Null(GameObject.Find(Entry + "RateContainer") ?? GameObject.Find(Entry + "FeedbackContainer"));
        TestGame.TapAndRun(Entry + "LikeContainer/Buttons/DislikeBtn");
        Assert.Null(GameObject.Find(Entry + "LikeContainer") ?? GameObject.Find(Entry + "RateContainer"));
        Assert.Equal("Send feedback", Text(Entry + "FeedbackContainer/Buttons/FeedbackBtn/Text"));
    }

    // The price is taken before the request goes out; what the player can't pay for sends nothing.
    [Fact]
    public void ShopRefusesWhatThePlayerCantPayFor()
    {
        _game.BootToMainMenu();
        TestGame.Tap(Buttons + "shopBtn");
        EngineLoop.Run(0.2f);
        var tenEggs = GameObject.Find("UI/Normal/UINormalShop(Clone)/contents/rightContainer/entryMask/entryContainer").transform.GetChild(3);
        Assert.Equal("9000", tenEggs.Find("priceTxt").GetComponent<Text>().text);
        Tap(tenEggs);
        Assert.True(Received(RpcType.PurchaseItemInShop));
        EngineLoop.Run(0.2f);
        Tap(tenEggs);
        EngineLoop.Run(0.2f);
        Assert.Equal(12500 - 9000, GameUser.inst.property.getCount(2));
        Assert.Equal(1, _game.Server.ReceivedRpcTypes.Count(t => t == (int)RpcType.PurchaseItemInShop));
        Assert.Equal("Not enough Gold.", Text("UI/Forward/UIInfoPanel(Clone)/infoTxt"));
    }

    [Fact]
    public void MailBoxCollectsOneMailThenAll()
    {
        _game.BootToMainMenu();
        TestGame.Tap(Buttons + "mailBtn");
        EngineLoop.Run(0.2f);
        // stubs/GameServer/user.json's mails: two gems gifts open on the gems tab, the daily bonus waits in the tickets tab.
        const string Box = "UI/Normal/UIMailBox(Clone)/contents/rightContainer/";
        Assert.Equal("A gift: Gems x100", Text(Box + "mailsScroll/content/ComMailItem(Clone)/message"));
        Assert.Equal("2", Text(Box + "tabContainer/ComTabButton(Clone)/hintTxt"));
        TestGame.Tap(Box + "mailsScroll/content/ComMailItem(Clone)/collectBtn");
        Assert.True(Received(RpcType.CollectMailItem));
        Assert.Equal(3, Sent<MessageCollectMailItem>(RpcType.CollectMailItem).id);
        EngineLoop.Run(0.2f);
        Assert.Equal(320 + 100, GameUser.inst.property.getCount(19));
        Assert.Equal(new[] { 2 }, GameUser.inst.modelMailBox.getMailsByGroup("GEMS").Select(m => m.id));
        Assert.Equal("1", Text(Box + "tabContainer/ComTabButton(Clone)/hintTxt"));
        Assert.Equal("A gift from a friend: Gems x50", Text(Box + "mailsScroll/content/ComMailItem(Clone)/message"));

        TestGame.Tap(Box + "collectAllBtn");
        Assert.True(Received(RpcType.CollectAllMails));
        Assert.Equal(new[] { 2 }, Sent<MessageCollectAllMails>(RpcType.CollectAllMails).ids);
        EngineLoop.Run(0.2f);
        Assert.Equal(320 + 100 + 50, GameUser.inst.property.getCount(19));
        Assert.Empty(GameUser.inst.modelMailBox.getMailsByGroup("GEMS"));
        Assert.Equal(1, GameUser.inst.modelMailBox.getMailsCount());
        Assert.Null(GameObject.Find(Box + "collectAllBtn"));
        Assert.Null(GameObject.Find(Box + "mailsScroll/content/ComMailItem(Clone)"));

        // Opened again, the box leaves the emptied tab for one that has mail: the day's daily bonus.
        TestGame.Tap("UI/Normal/UIMailBox(Clone)/ComMonsterTopBar(Clone)/backBtn");
        EngineLoop.Run(0.2f);
        TestGame.Tap(Buttons + "mailBtn");
        EngineLoop.Run(0.2f);
        Assert.Equal("Daily bonus", Text(Box + "mailsScroll/content/ComMailItem(Clone)/senderName"));
    }

    // The day's first login: the server has counted today's login (day 3) and sent its reward as a mail; the main
    // menu pops the daily bonus up with days 1 to 3 claimed, today's marked; the Daily button opens it again.
    [Fact]
    public void DailyBonusPopsUpOnTheDaysFirstLogin()
    {
        _game.Server.EditUser = user => { user.firstTimeDailyLogin = true; user.monthlyLoginTimes = 3; };
        _game.BootToMainMenu();
        const string View = "UI/Forward/UIDailyBonus(Clone)/";
        Assert.Equal("Daily Bonus", Text(View + "title/txtTitle"));
        Assert.NotNull(GameObject.Find(View + "rewardsContainer/reward (3)/iconClaimed"));
        Assert.Null(GameObject.Find(View + "rewardsContainer/reward (4)/iconClaimed"));
        Assert.NotNull(GameObject.Find(View + "rewardsContainer/reward (3)/icon/fx_ui_frame_small(Clone)"));
        Assert.Equal("Final reward", Text(View + "next/titleNext"));
        Assert.True(GameUser.modelStaticField.hasPopUpDailyBonus);
        TestGame.Tap(View + "btnClose");
        EngineLoop.Run(0.2f);
        Assert.Null(GameObject.Find("UI/Forward/UIDailyBonus(Clone)"));

        TestGame.Tap(Buttons + "dailyBonusBtn");
        EngineLoop.Run(0.2f);
        Assert.NotNull(GameObject.Find(View + "rewardsContainer/reward (3)/iconClaimed"));
    }

    // After the 28th day there is no next reward to show.
    [Fact]
    public void DailyBonusAfterTheLastDayShowsItsEnd()
    {
        _game.Server.EditUser = user => user.monthlyLoginTimes = 28;
        _game.BootToMainMenu();
        TestGame.Tap(Buttons + "dailyBonusBtn");
        EngineLoop.Run(0.2f);
        const string View = "UI/Forward/UIDailyBonus(Clone)/";
        Assert.NotNull(GameObject.Find(View + "rewardsContainer/reward (28)/iconClaimed"));
        Assert.Null(GameObject.Find(View + "next"));
        Assert.Equal("You collected every daily reward this month.", Text(View + "end/infoEnd"));
    }
}

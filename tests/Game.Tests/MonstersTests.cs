using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VALRARIX;
using Xunit;

// Monsters and team: the main menu's Monsters button opens the `monsters` scene (GameMonsters: UINormalMonsterList
// over UIMonsterBg); a card's options open the detail, where the player feeds a monster or equips a jewel; the team
// cards and the list's Use/Remove change the saved team, which is sent when the player leaves.
[Collection("Engine")]
public class MonstersTests : IDisposable
{
    const string List = "UI/Normal/UINormalMonsterList(Clone)";
    const string Detail = "UI/Normal/UIMonsterDetail(Clone)";
    readonly TestGame _game = new TestGame();
    public void Dispose() => _game.Dispose();

    // A tap on that object (option buttons share one name, so a path can't tell them apart).
    static void Click(GameObject go)
    {
        ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        EngineLoop.Run(0.5f);
    }

    static void Option(int index) => Click(ComMonsterCardHandler.getInstance().buttonContainer.GetChild(index).gameObject);
    static ComMonsterCard TeamCard(int slot) => GameObject.Find(List + "/contents/leftBg/mask/teamContainer/monsterContainer" + slot + "/container/ComMonsterCard(Clone)").GetComponent<ComMonsterCard>();
    static string TextAt(string path) => GameObject.Find(path).GetComponent<Text>().text;
    RpcType[] Rpcs() => _game.Server.ReceivedRpcTypes.Select(t => (RpcType)t).ToArray();

    void OpenMonsters()
    {
        _game.BootToMainMenu();
        TestGame.Tap(TestGame.MainScene + "/ComMainMenuButton(Clone)/monsterBtn");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(List) != null, 10f));
        EngineLoop.Run(0.5f);
    }

    // The first listed monster's Info (or that of the monster with this id), then the detail's tab (1 info, 2 upgrade, 3 equip).
    BeanMonster OpenDetail(int tab, int id = 0)
    {
        OpenMonsters();
        var card = TestGame.ListCards().First(c => id == 0 || c.bean.id == id);
        var bean = card.bean;
        Click(card.bgBtn.gameObject);
        Option(0);
        Click(GameObject.Find(Detail).GetComponentsInChildren<ComTabButton>().First(t => (int)t.data == tab).tabButton);
        return bean;
    }

    [Fact]
    public void MonstersButtonShowsTheTeamAndTheRestThenADetail()
    {
        OpenMonsters();

        Assert.Equal(GameConfig.SCENE_gameMonsters, Application.loadedLevelName);
        Assert.Null(GameObject.Find("UI/Forward/UIInfoPanel(Clone)"));
        Assert.Equal(new[] { 1, 2, 3 }, new[] { 1, 2, 3 }.Select(s => TeamCard(s).bean.id).OrderBy(i => i));
        Assert.True(TeamCard(1).leaderIcon.gameObject.activeSelf);
        Assert.Equal(new[] { 4, 5, 6, 7, 8, 9, 10 }, TestGame.ListCards().Select(c => c.bean.id).OrderBy(i => i));

        var bean = TestGame.ListCards()[0].bean;
        Click(TestGame.ListCards()[0].bgBtn.gameObject);
        Option(0);
        Assert.Same(bean, GameData.getInst().currentBeanMonster);
        Assert.Equal(IconMgr.getDisplayName(bean.typeId), GameObject.Find(Detail + "/contents/leftContainer/nameLabel").GetComponent<Text>().text);
        Assert.Equal("Lv.1 / 30", GameObject.Find(Detail + "/contents/leftContainer/baseInfoContainer/levelTxt").GetComponent<Text>().text);
    }

    [Fact]
    public void FeedingAMonsterSpendsTheFoodAndLevelsItUp()
    {
        var bean = OpenDetail(2);
        Click(GameObject.Find(Detail).GetComponentInChildren<ComMonsterDetailUpgrade>().GetComponentsInChildren<ComUpgradeSlot>()[0].handleBtn.gameObject);
        Click(GameObject.Find("UI/Normal/UIMonsterFeed(Clone)").GetComponentInChildren<ComFeedSlot>().eatBtn);

        // One apple (food 2001, 100 xp) of the 3 in stubs/GameServer/user.json: level 1 to 2.
        Assert.Equal(2, GameUser.inst.property.getCount(2001));
        Assert.Equal(100, bean.xp);
        Assert.Equal(2, bean.level);
        Assert.Equal(new[] { RpcType.ConsumeFoodItem, RpcType.LevelUpMonsterLevel }, Rpcs().SkipWhile(t => t != RpcType.ConsumeFoodItem));
    }

    [Fact]
    public void EquippingAJewelPutsItInTheFirstSlot()
    {
        var bean = OpenDetail(3);
        var jewel = GameUser.inst.modelMonster.inventoryJewelList.Single();
        Click(GameObject.Find(Detail).GetComponentInChildren<ComJewelListItem>().equipBtn.gameObject);

        Assert.Same(jewel, bean.jewelMap[1]);
        Assert.Equal(bean.id, jewel.monsterId);
        Assert.Empty(GameUser.inst.modelMonster.inventoryJewelList);
        Assert.Equal(RpcType.PutJewelOnMonsterSlot, Rpcs().Last());
        // The equipped ruby's panel: its critical damage (0.05) and rate (0.02) read as percent.
        const string Effects = Detail + "/contents/leftContainer/jewelInfoContainer/GameObject/effectTxt";
        Assert.Equal(("Critical damage +5%", "Critical rate +2%"), (TextAt(Effects + 2), TextAt(Effects + 3)));
    }

    // A max-star monster unlocks a jewel slot by eating another max-star monster of its own kind, not one of another kind:
    // user.json's monsters 6 (3632), 7 and 8 (made 3635) at six stars, all of tier 3, which shows slots 3 and 4.
    [Fact]
    public void MaxStarMonsterUnlocksAJewelSlotByEatingOneOfItsKind()
    {
        _game.Server.EditUser = user =>
        {
            foreach (var m in user.monsters.Where(m => m.id >= 6 && m.id <= 8)) m.star = 6;
            user.monsters.Single(m => m.id == 8).typeId = 3635;
            user.gold = 50000; // the table's cost_gold_6_star_slot
        };
        var bean = OpenDetail(3, 7);
        Click(GameObject.Find(Detail + "/contents/leftContainer/jewelContainer3").GetComponentInChildren<ComJewelEntity>().bgImg.gameObject);
        var cards = GameObject.Find("UI/Normal/UIMonsterUnlockJewel(Clone)").GetComponentsInChildren<ComMonsterCard>();
        Assert.Equal((true, false), (cards.Single(c => c.bean?.id == 8).enabled, cards.Single(c => c.bean?.id == 6).enabled));

        Click(cards.Single(c => c.bean?.id == 8).bgBtn.gameObject);
        Click(GameObject.Find("UI/Normal/UIMonsterUnlockJewel(Clone)/contents/leftContainer/confirmBtn"));
        Assert.True(bean.isJewelSlotUnlocked(3));
        Assert.Null(GameUser.inst.modelMonster.getMonster(8));
        Assert.Equal(0, GameUser.inst.property.getCount((int)ItemID.GOLD));
        Assert.Equal(RpcType.EvolveMonster, Rpcs().Last());
    }

    // Two more star-1 rubies beside user.json's one.
    static void TwoMoreJewels(BeanUser user) => user.jewels.AddRange(new[] { new VALRARIX.BeanJewel { id = 2, typeId = 7001 }, new VALRARIX.BeanJewel { id = 3, typeId = 7001 } });
    static ComJewelListItem[] JewelRows() => GameObject.Find(Detail).GetComponentsInChildren<ComJewelListItem>();

    // A ruby eats the other two (50 gold and 20 power each): the cost shown and checked, 100, is what is charged.
    [Fact]
    public void PoweringUpAJewelWithTwoMaterialsChargesTheCostShown()
    {
        _game.Server.EditUser = TwoMoreJewels;
        OpenDetail(3);
        Click(JewelRows()[0].powerupBtn.gameObject);
        var rows = GameObject.Find("UI/Normal/UIJewelPowerup(Clone)").GetComponentsInChildren<ComJewelPowerupListItem>();
        foreach (var row in rows) Click(row.selectBtn.button.gameObject);
        Assert.All(rows, r => Assert.True(r.isSelected));
        Assert.Equal("100", GameObject.Find("UI/Normal/UIJewelPowerup(Clone)/contents/leftContainer/costNumTxt").GetComponent<Text>().text);
        Click(GameObject.Find("UI/Normal/UIJewelPowerup(Clone)/contents/leftContainer/confirmBtn"));
        Click(GameObject.Find("UI/Forward/UIInfoPanel(Clone)/container/confirmBtn"));

        Assert.Equal(12500 - 100, GameUser.inst.property.getCount((int)ItemID.GOLD));
        Assert.Equal(40, GameUser.inst.modelMonster.inventoryJewelList.Single().power);
        Assert.Equal(2, Rpcs().Count(t => t == RpcType.PowerUpJewel));
        // The result lists each critical value, before and after, as percent under its own label.
        var lines = GameObject.Find("UI/Normal/UIAnimJewelPowerup(Clone)").GetComponentsInChildren<ComPropertyPowerupText>();
        Assert.Equal(new[] { "Attack + 10 10", "Critical rate + 2% 2%", "Critical damage + 5% 5%" },
            lines.Select(l => l.labelTxt.text + " " + l.valueBeforeTxt.text + " " + l.valueAfterTxt.text));
    }

    // Each sale hides its row and the list is laid out again with the rows left, which are shown.
    [Fact]
    public void SellingTwoJewelsKeepsTheRemainingRowsShown()
    {
        _game.Server.EditUser = TwoMoreJewels;
        OpenDetail(3);
        for (int sold = 1; sold <= 2; sold++)
        {
            Click(JewelRows()[0].sellBtn.gameObject);
            Click(GameObject.Find("UI/Forward/UIInfoPanel(Clone)/container/confirmBtn"));
            Assert.Equal(3 - sold, GameUser.inst.modelMonster.inventoryJewelList.Count);
            Assert.Equal(3 - sold, JewelRows().Length);
        }
        Assert.Equal(12500 + 2 * 100, GameUser.inst.property.getCount((int)ItemID.GOLD));
    }

    // The main menu's Spirits button lists the spirits for the PvE battle team's saved team, its spirit in use.
    [Fact]
    public void SpiritsButtonListsTheSpiritsWithTheBattleTeamsInUse()
    {
        _game.BootToMainMenu();
        TestGame.Tap(TestGame.MainScene + "/ComMainMenuButton(Clone)/spiritBtn");
        var items = GameObject.Find("UI/Forward/UINormalSpirit(Clone)/contents/entryMask/entryContainer").GetComponentsInChildren<ComSpiritItem>();
        Assert.Equal(GameUser.inst.modelSpirit.allSpirit.Select(s => s.id), items.Select(i => i.spirit.id));
        Assert.Equal(new[] { 870 }, items.Where(i => i.isGoBattle).Select(i => i.spirit.id));
    }

    // Only the team the player changed is sent (the teams loaded from the server are not dirty).
    [Fact]
    public void ReplacingATeamMemberSavesThatTeamOnLeaving()
    {
        OpenMonsters();
        int removed = TeamCard(3).bean.id;
        Click(TeamCard(3).bgBtn.gameObject);
        Option(1);
        var card = TestGame.ListCards().First(c => c.bean.id != removed);
        int added = card.bean.id;
        Click(card.bgBtn.gameObject);
        Option(1);
        TestGame.Tap(List + "/ComMonsterTopBar(Clone)/backBtn");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(TestGame.MainScene) != null, 10f));

        var team = GameUser.inst.modelMonster.getSavedTeam(1);
        Assert.Contains(added, team.monsterIdList);
        Assert.DoesNotContain(removed, team.monsterIdList);
        Assert.False(team.isDirty);
        Assert.Single(Rpcs(), RpcType.SetBattleTeam);
    }

    // The pre-battle panel's team tab changes the PvE team's saved team; a button press saves it (SetBattleTeamSlot).
    [Fact]
    public void PreBattleTeamTabSavesTheBattleTeamsSlot()
    {
        _game.BootToMainMenu();
        TestGame.Tap(TestGame.MainScene + "/ComMainMenuButton(Clone)/battleBtn");
        EngineLoop.Run(1f);
        TestGame.Tap("UI/Normal/UINormalWorldMap(Clone)/Container/chapter1");
        EngineLoop.Run(1f);
        Click(ViewMgr.Get<UINormalMissionList>().GetComponentsInChildren<ComWorldMapMissionEntry>()[0].battleBtn.gameObject);
        EngineLoop.Run(1f);
        var pre = ViewMgr.Get<UIPopupPreBattle>();
        Click(pre.GetComponentsInChildren<ComTabButtonTeam>().First(t => (int)t.data == 2).gameObject);
        TestGame.Tap("UI/Forward/UIPopupPreBattle(Clone)/ComMonsterTopBar(Clone)/backBtn");
        EngineLoop.Run(1f);

        var team = GameUser.inst.modelMonster.getTeam(BeanBattleTeam.TEAM_PVE);
        Assert.Equal(2, team.teamSlot);
        Assert.False(team.isDirty);
        Assert.Equal(RpcType.SetBattleTeamSlot, Rpcs().Last());
    }

    // The fuse, which a tap on the main scene's rock (a ray from the pointer at its collider) opens from level 8: two
    // 2-star monsters at full level and power make one of the next star (LevelUpStarRandom: the Monsters table's first
    // type whose tier reaches 3 stars), shown by the fuse animation; the gold taken is the fuse cost shown.
    [Fact]
    public void FusingTwoFullMonstersGivesOneOfTheNextStar()
    {
        _game.Server.EditUser = user =>
        {
            user.level = 8;
            user.monsters.Where(m => m.id == 4 || m.id == 5).ToList().ForEach(m => { m.level = 30; m.power = 500; });
        };
        _game.BootToMainMenu();
        TestGame.Tap("Enviroment/Home_rock");
        EngineLoop.Run(0.5f);
        var cards = GameObject.Find("UI/Normal/UIMonsterFuse(Clone)/contents/rightContainer/scrollView").GetComponentsInChildren<ComMonsterCard>();
        Click(cards.Single(c => c.bean.id == 4).bgBtn.gameObject);
        Click(cards.Single(c => c.bean.id == 5).bgBtn.gameObject);
        int cost = int.Parse(GameObject.Find("UI/Normal/UIMonsterFuse(Clone)/contents/leftContainer/costNumTxt").GetComponent<Text>().text);
        TestGame.Tap("UI/Normal/UIMonsterFuse(Clone)/contents/leftContainer/confirmBtn");
        EngineLoop.Run(0.5f);
        TestGame.Tap("UI/Forward/UIInfoPanel(Clone)/container/confirmBtn");
        EngineLoop.Run(1f);

        var monsters = GameUser.inst.modelMonster.allMap.Values;
        Assert.DoesNotContain(monsters, m => m.id == 4 || m.id == 5);
        var fused = monsters.Single(m => m.id > 10);
        Assert.Equal((3002, 3), (fused.typeId, fused.star));
        Assert.Equal((2000, 12500 - 2000), (cost, GameUser.inst.property.getCount((int)ItemID.GOLD)));
        Assert.True(ViewMgr.Exist<UIAnimFuse>());
    }

    // A jewel at full power ranks up from the equip tab's list (RankUpJewel): the server names the jewel of the same
    // kind one star up, 7011 for user.json's 7001, and the rank-up animation shows it.
    [Fact]
    public void RankingUpAFullPowerJewelMakesItTheSameKindOneStarUp()
    {
        _game.Server.EditUser = user => user.jewels[0].power = 500;
        OpenDetail(3);
        var jewel = GameUser.inst.modelMonster.inventoryJewelList.Single();
        Click(GameObject.Find(Detail).GetComponentInChildren<ComJewelListItem>().powerupBtn.gameObject);
        TestGame.Tap("UI/Forward/UIInfoPanel(Clone)/container/confirmBtn");
        EngineLoop.Run(1f);

        Assert.Equal(RpcType.RankUpJewel, Rpcs().Last());
        Assert.Equal((7011, 2), (jewel.typeId, jewel.star));
        Assert.True(ViewMgr.Exist<UIAnimJewelRankup>());
    }
}

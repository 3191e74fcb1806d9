using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;
using Xunit;

// Quests, friends, settings and the tutorial, driven from the main menu the way a player taps them.
[Collection("Engine")]
public class SocialTests
{
    const string Menu = TestGame.MainScene + "/ComMainMenuButton(Clone)/";
    static string TextAt(string path) => GameObject.Find(path).GetComponent<Text>().text;

    // user.json's daily quest 401 (3 campaign battles, counter 103 at 3) is done: its row offers the claim, the
    // claim sends FinishQuest and pays the quest's 300 gold; the achievement tab lists the achievements instead.
    [Fact]
    public void QuestsListTheDailyQuestsAndClaimingOneSendsFinishQuest()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.Tap(Menu + "questBtn");
        EngineLoop.Run(0.2f);
        const string Row = "UI/Normal/UINormalQuest(Clone)/contents/rightContainer/entryMask/entryContainer/ComQuestItem(Clone)";
        Assert.Equal("Fight 3 battles", TextAt(Row + "/targetTxt"));
        Assert.Equal("0/2", TextAt("UI/Normal/UINormalQuest(Clone)/contents/rightContainer/statusContainer/progressTxt"));
        TestGame.Tap(Row + "/collectBtn");
        EngineLoop.Run(0.5f);
        Assert.Contains((int)RpcType.FinishQuest, game.Server.ReceivedRpcTypes);
        Assert.True(GameUser.inst.modelQuest.dailyQuestList[0].isRewarded());
        Assert.Equal(12800, GameUser.inst.property.getCount((int)ItemID.GOLD));
        TestGame.Tap("UI/Normal/UINormalQuest(Clone)/contents/rightContainer/tabContainer/tabAchievement");
        // Achievements: one row a group; "Veteran" (5 campaign battles) shares the daily quest's counter.
        Assert.Equal("Veteran", TextAt(Row + "/targetTxt"));
        Assert.Equal("3/5", TextAt(Row + "/progressTxt"));
        Assert.Null(GameObject.Find("UI/Normal/UINormalQuest(Clone)/contents/rightContainer/statusContainer"));
    }

    // A tap on a tab, which has no unique path (the tabs are all "ComTabButton(Clone)").
    static void ClickTab(string container, int index)
    {
        var tab = GameObject.Find(container).transform.GetChild(index).GetComponent<ComTabButton>().tabButton;
        UnityEngine.EventSystems.ExecuteEvents.Execute(tab, new UnityEngine.EventSystems.PointerEventData(null), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        EngineLoop.Run(0.2f);
    }

    // Friends opens on the Facebook tab (not signed in: its login panel); the in-game tab lists user.json's friend,
    // "send to all" sends ActionOnFriends once a gift interval and gets the social table's honor; the search tab asks for
    // recommendations (SearchOrRecommendFriends): the players of stubs/GameServer/players.json but the friend.
    [Fact]
    public void FriendsSendAGiftAndAskForRecommendations()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.Tap(Menu + "socialBtn");
        EngineLoop.Run(0.2f);
        const string Panels = "UI/Normal/UINormalSocial(Clone)/contents/container/";
        Assert.Equal("Friends", TextAt("UI/Normal/UINormalSocial(Clone)/ComMonsterTopBar(Clone)/titleTxt"));
        Assert.Equal(new[] { 1, 2, 3, 4 }.Select(i => LangManager.inst.getText("SOCIAL_TAB_" + i)),
            GameObject.Find("UI/Normal/UINormalSocial(Clone)/contents/tabContainer").GetComponentsInChildren<ComTabButton>().Select(t => t.label.text));
        Assert.NotNull(GameObject.Find(Panels + "ComSocialFacebook/loginPanel"));
        ClickTab("UI/Normal/UINormalSocial(Clone)/contents/tabContainer", 2);
        Assert.Null(GameObject.Find(Panels + "ComSocialFacebook"));
        Assert.Equal("1/30", TextAt(Panels + "ComSocialInGame/friendsNumberText"));
        // A friend's row offers no visit or battle: the prefab keeps them hidden.
        var row = GameObject.Find(Panels + "ComSocialInGame").GetComponentInChildren<ComFriendItem>();
        Assert.Equal("Friend", row.nameText.text);
        Assert.False(row.visitBtn.gameObject.activeInHierarchy || row.battleBtn.gameObject.activeInHierarchy);
        TestGame.Tap(Panels + "ComSocialInGame/sendAllButton");
        EngineLoop.Run(0.2f);
        TestGame.Tap(Panels + "ComSocialInGame/sendAllButton"); // within the gift interval: nothing goes out
        EngineLoop.Run(0.2f);
        Assert.Single(game.Server.ReceivedRpcTypes, (int)RpcType.ActionOnFriends);
        Assert.Equal(1, GameUser.inst.property.getCount((int)ItemID.HONOR));
        ClickTab("UI/Normal/UINormalSocial(Clone)/contents/tabContainer", 3);
        Assert.Contains((int)RpcType.SearchOrRecommendFriends, game.Server.ReceivedRpcTypes);
        Assert.Equal(new[] { "Rival", "Newcomer" }, GameUser.inst.modelSocial.getRecommendatedFriends().Select(f => f.friendInfo.userSnapshot.userName));
        // A typed name (the input's end of edit) asks again: the players whose name holds it.
        var search = ViewMgr.Get<UINormalSocial>().GetComponentInChildren<ComSocialSearchPanel>();
        search.searchInput.text = "riv";
        search.searchInput.onEndEdit.Invoke("riv");
        EngineLoop.Run(0.5f);
        Assert.Equal(new[] { "Rival" }, search.searchResultScrollView.GetComponentsInChildren<ComFriendItem>().Select(f => f.nameText.text));
    }

    // Settings opens on the Account panel (the player's level); Options: the music toggle writes Session.userSettings
    // (saved) and mutes AudioManager's music; choosing 简体中文 switches LangManager and reloads the session: the main
    // menu comes back with the Chinese texts. The panels' scripts come with their prefabs (assets/bundles/ui).
    [Fact]
    public void SettingsMuteTheMusicAndSwitchTheLanguage()
    {
        using var game = new TestGame();
        try
        {
            game.BootToMainMenu();
            TestGame.Tap(Menu + "settingBtn");
            EngineLoop.Run(0.2f);
            Assert.Equal("Lv.5", TextAt("UI/Forward/UIPopupSettingPanel(Clone)/content/contentContainer/ComSettingPanelAccount(Clone)/levelTxt"));
            ClickTab("UI/Forward/UIPopupSettingPanel(Clone)/content/tabContainer", 1);
            const string Options = "UI/Forward/UIPopupSettingPanel(Clone)/content/contentContainer/ComSettingPanelOptions(Clone)/";
            Assert.Equal("Music", TextAt(Options + "musicToggle/Label"));
            TestGame.Tap(Options + "musicToggle");
            Assert.False(Session.userSettings.musicOn);
            Assert.False(UserSettings.Load().musicOn);
            Assert.True(GameObject.Find("AudioManager").GetComponents<AudioSource>()[0].mute);

            GameObject.Find(Options + "languageDropdown").GetComponent<Dropdown>().value = 1;
            Assert.Equal(LangConfig.LangType.l_zh, UserSettings.Load().language);
            Assert.Equal("选项", LangManager.inst.getText("SETTING_TAB_OPTIONS"));
            Assert.True(EngineLoop.RunUntil(() => GameObject.Find(TestGame.MainScene) != null, 30f));
            EngineLoop.Run(0.5f);
            Assert.Equal("战斗", TextAt(Menu + "battleBtn/Text"));
        }
        finally
        {
            Session.userSettings.musicOn = true;
            Session.userSettings.language = LangConfig.LangType.l_en;
            Session.userSettings.Save();
            LangManager.inst.load(LangConfig.LangType.l_en);
        }
    }

    // Settings' transfer: the sync dialog and the sign-in choices are open when a transfer reloads the game
    // (Session.ReloadGame, as TransferTokenDialogController does on the server's answer): the main menu comes back bare.
    [Fact]
    public void ReloadingTheGameDismissesTheOpenDialogs()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.Tap(Menu + "settingBtn");
        EngineLoop.Run(0.5f);
        TestGame.Tap("UI/Forward/UIPopupSettingPanel(Clone)/content/contentContainer/ComSettingPanelAccount(Clone)/transferAccountBtn");
        EngineLoop.Run(0.5f);
        TestGame.Tap("PersistentCanvas(Clone)/PrefabContainer/SyncProgressDialog(Clone)/newDeviceButton");
        EngineLoop.Run(0.5f);
        Assert.NotNull(DialogController.TopDialogController);
        Session.ReloadGame();
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(TestGame.MainScene) != null, 30f));
        Assert.Null(DialogController.TopDialogController);
        Assert.Null(GameObject.Find("PersistentCanvas(Clone)/PrefabContainer/SyncProgressDialog(Clone)"));
    }

    // A player who hasn't seen the friends tutorial (user.json's mini steps without Step_mini_social): when the
    // main menu opens, its first step shows the NPC's words and saves the step (SaveTutorial); a tap moves on to the
    // arrow at the Friends button.
    [Fact]
    public void TutorialFirstStepShowsSavesAndATapAdvancesIt()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        try
        {
            var user = Newtonsoft.Json.JsonConvert.DeserializeObject<BeanUser>(System.IO.File.ReadAllText(FindUp("stubs/GameServer/user.json")));
            user.miniTutorialStep &= ~TutorialStep.Step_mini_social;
            GameUser.inst.reset();
            GameUser.inst.init(user);
            Helper.changeScene("gameMainMenu", true, false);
            Assert.True(EngineLoop.RunUntil(() => GameUser.inst.modelTutorial.currentStepId == "miniSocial1", 30f));
            EngineLoop.Run(1f); // the NPC slides in and its words scale in (0.7 s): a tap before that is ignored
            Assert.Equal("Friends are open! Add friends and send them gifts.", TextAt("UI/Tip/ComTutorialNPC(Clone)/txtNPC"));
            Assert.Contains((int)RpcType.SaveTutorial, game.Server.ReceivedRpcTypes);
            Assert.True(GameUser.inst.modelTutorial.isStepDone(TutorialStep.Step_mini_social, true));
            TestGame.Tap("UI/Tip/ComTutorialNPC(Clone)"); // UITutorial.Update reads the mouse release
            EngineLoop.Run(0.5f);
            Assert.Equal("miniSocial2", GameUser.inst.modelTutorial.currentStepId);
            Assert.NotNull(GameObject.Find("UI/Tip/ComArrow(Clone)/arrowDown"));
        }
        finally
        {
            // GameUser.reset keeps the model until the next login: its forced button would block the next test's taps.
            GameUser.inst.modelTutorial.forceButtion(null, true);
        }
    }

    static string FindUp(string relative)
    {
        for (var d = new System.IO.DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (System.IO.File.Exists(System.IO.Path.Combine(d.FullName, relative))) return System.IO.Path.Combine(d.FullName, relative);
        throw new System.IO.FileNotFoundException(relative);
    }

    // The arena lists the leaderboard (LoadLeaderBoard: stubs/GameServer/players.json and the player, highest score
    // first) and the player's rank (GetUserRank); the top row's Visit asks for that player (GetUserInfo) and opens its
    // monsters with its team on the cards.
    [Fact]
    public void ArenaLeaderboardRanksThePlayersAndVisitsOne()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.Tap(Menu + "pvpBtn");
        EngineLoop.Run(1f);
        TestGame.Tap("UI/Normal/UINormalInstanceMap(Clone)/Container/layout/map1");
        EngineLoop.Run(1f);
        const string Pvp = "UI/Normal/UINormalPVP(Clone)/";
        Assert.Equal("3", TextAt(Pvp + "leftContainer/rankValueTxt"));
        var rows = GameObject.Find(Pvp + "rightContainer/listMask/listContainer").GetComponentsInChildren<ComLeaderboardListItem>();
        Assert.Equal(new[] { "Rival", "Friend", "Player", "Newcomer" }, rows.Select(r => r.nameTxt.text));
        TestGame.Tap(Pvp + "rightContainer/listMask/listContainer/ComLeaderboardListItem(Clone)/visitBtn");
        EngineLoop.Run(0.5f);
        const string List = "UI/Normal/UINormalMonsterList(Clone)/";
        Assert.Equal("Rival", TextAt(List + "ComMonsterTopBar(Clone)/ComTopResource(Clone)/visitName"));
        var team = GameObject.Find(List + "contents/leftBg/mask/teamContainer").GetComponentsInChildren<ComMonsterCard>();
        Assert.Equal(new[] { 3006, 3024, 3331 }, team.Select(c => c.bean.typeId).OrderBy(t => t));
    }
}

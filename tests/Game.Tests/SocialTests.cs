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
    // "send to all" sends ActionOnFriends once a gift interval; the search tab asks for recommendations (SearchOrRecommendFriends).
    [Fact]
    public void FriendsSendAGiftAndAskForRecommendations()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.Tap(Menu + "socialBtn");
        EngineLoop.Run(0.2f);
        const string Panels = "UI/Normal/UINormalSocial(Clone)/contents/container/";
        Assert.NotNull(GameObject.Find(Panels + "ComSocialFacebook/loginPanel"));
        ClickTab("UI/Normal/UINormalSocial(Clone)/contents/tabContainer", 2);
        Assert.Null(GameObject.Find(Panels + "ComSocialFacebook"));
        Assert.Equal("1/30", TextAt(Panels + "ComSocialInGame/friendsNumberText"));
        TestGame.Tap(Panels + "ComSocialInGame/sendAllButton");
        EngineLoop.Run(0.2f);
        TestGame.Tap(Panels + "ComSocialInGame/sendAllButton"); // within the gift interval: nothing goes out
        EngineLoop.Run(0.2f);
        Assert.Single(game.Server.ReceivedRpcTypes, (int)RpcType.ActionOnFriends);
        ClickTab("UI/Normal/UINormalSocial(Clone)/contents/tabContainer", 3);
        Assert.Contains((int)RpcType.SearchOrRecommendFriends, game.Server.ReceivedRpcTypes);
        Assert.Equal(0, GameUser.inst.modelSocial.getRecommendatedFriends().Count);
    }

    // Options: the music toggle writes Session.userSettings (saved) and mutes AudioManager's music; choosing 简体中文
    // switches LangManager and reloads the session: the main menu comes back with the Chinese texts.
    [Fact]
    public void SettingsMuteTheMusicAndSwitchTheLanguage()
    {
        using var game = new TestGame();
        try
        {
            game.BootToMainMenu();
            TestGame.Tap(Menu + "settingBtn");
            EngineLoop.Run(0.2f);
            ClickTab("UI/Forward/UIPopupSettingPanel(Clone)/content/tabContainer", 1);
            const string Options = "UI/Forward/UIPopupSettingPanel(Clone)/content/contentContainer/ComSettingPanelOptions(Clone)/";
            // The panel's prefab is a blank placeholder: its script, which the real prefab carries, is there once asked for.
            GameObject.Find(Options.TrimEnd('/')).GetComponent<ComSettingPanelOptions>();
            EngineLoop.Run(0.1f);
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
            EngineLoop.Run(0.5f);
            Assert.Equal("Friends are open! Add friends and send them gifts.", TextAt("UI/Tip/ComTutorialNPC(Clone)/txtNPC"));
            Assert.Contains((int)RpcType.SaveTutorial, game.Server.ReceivedRpcTypes);
            Assert.True(GameUser.inst.modelTutorial.isStepDone(TutorialStep.Step_mini_social, true));
            // The tap: UITutorial.Update dispatches this on a release (the stand-in's Input reports none).
            GameEventListener.inst.dispatchEvent(GameEvent.ON_CLOSE_TUTORIAL_CLICK);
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
}

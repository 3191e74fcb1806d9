using System;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start as the README runs it: the server stand-in on a free loopback port, GAME_SERVER_URL pointed at it,
// the host's scenes from gameSwitch, the first run's login tapped on UILogIn, all on the engine's simulated clock.
[Collection("Engine")]
public class BootTests : IDisposable
{
    const string ConfirmButton = TestGame.ConfirmButton;
    readonly TestGame _game = new TestGame();
    StandInServer _server => _game.Server;

    public void Dispose() => _game.Dispose();

    // gameSwitch loads the CDN's bundles, the texts and the tables, then goes to the first run's login.
    void BootToLogIn()
    {
        _game.BootToLogIn();
        Assert.True(ResManager.instance.isLoadDone);
        Assert.Equal("Play now", GameObject.Find(ConfirmButton + "/Text").GetComponent<Text>().text);
        Assert.True(GamePropertyPool.inst.beanData.configMonsterMap.ContainsKey(3002));
    }

    [Fact]
    public void FirstRunLogsInAndOpensTheMainMenu()
    {
        BootToLogIn();
        Assert.True(Host.Program.Tap(ConfirmButton));
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI/Normal/UIMainScene(Clone)") != null, 30f));
        EngineLoop.Run(0.5f);

        Assert.Equal(GameConfig.SCENE_gameMainMenu, Application.loadedLevelName);
        Assert.Equal(new[] { (int)VALRARIX.RpcType.GetServerTime, (int)VALRARIX.RpcType.GetCurrentUser }, _server.ReceivedRpcTypes.Take(2));
        Assert.True(RpcProxy.inst.getServerTimeMS() > 0);
        Assert.Equal(5, GameUser.inst.property.level);
        Assert.True(Session.credentials.HasCaldalioCredentials());
        // The main menu shows the player of stubs/GameServer/user.json: level, then energy, gold, gems and honour (its
        // arena is open).
        Assert.Equal("Lv.5", GameObject.Find("UI/Normal/UIMainScene(Clone)/ComPlayerLevel(Clone)/levelTxt").GetComponent<Text>().text);
        var resources = GameObject.Find("UI/Normal/UIMainScene(Clone)/ComTopResource(Clone)/resourceContainer").GetComponentsInChildren<Text>();
        Assert.Equal(new[] { "50", "12500", "320", "0" }, resources.Where(t => t.name == "numberTxt").Select(t => t.text));
        Assert.Null(GameObject.Find("UI/Forward/UIInfoPanel(Clone)"));
    }

    // In the background the game sets its reminders (energy, tree, free egg); back in the game it cancels them.
    [Fact]
    public void PausingSetsTheRemindersAndResumingCancelsThem()
    {
        // GameEventListener's static constructor makes its object once for the process (at the boot, as the first view
        // opens); when an earlier test's EngineLoop.Reset has destroyed it, one is made as the constructor makes it.
        if (GameEventListener.inst == null)
            UnityEngine.Object.DontDestroyOnLoad(new GameObject("GameEventListenerDerelegator").AddComponent<GameEventListener>().gameObject);
        _game.BootToMainMenu();
        EngineLoop.ApplicationPause(true);
        // user.json's energy is short of full: refilled in 2 hours at the soonest (no tree growing, no free egg due).
        var energy = Assert.Single(Area730.Notifications.AndroidNotifications.scheduled);
        Assert.Equal((1, "Energy refilled", 7200 * 1000L), (energy.id, energy.title, energy.delay));
        EngineLoop.ApplicationPause(false);
        Assert.Empty(Area730.Notifications.AndroidNotifications.scheduled);
    }

    [Fact]
    public void LoginErrorCodeShowsItsError()
    {
        _server.LoginErrorCode = AccountData.ERROR_CODE_USER_BANNED;
        BootToLogIn();
        Host.Program.Tap(ConfirmButton);
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI/Forward/UIInfoPanel(Clone)") != null, 10f));

        Assert.Equal("Sign-in failed", GameObject.Find("UI/Forward/UIInfoPanel(Clone)/titleTxt").GetComponent<Text>().text);
        Assert.Equal("This account has been banned.", GameObject.Find("UI/Forward/UIInfoPanel(Clone)/infoTxt").GetComponent<Text>().text);
        Assert.Empty(_server.ReceivedRpcTypes);
        Assert.False(GameUser.inst.isInited());
    }
}

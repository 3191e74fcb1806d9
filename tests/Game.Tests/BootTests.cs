using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start as the README runs it: the server stand-in on a free loopback port, GAME_SERVER_URL pointed at it,
// the host's scenes from gameSwitch, the first run's login tapped on UILogIn, all on the engine's simulated clock.
[Collection("Engine")]
public class BootTests : IDisposable
{
    const string ConfirmButton = "UI/Normal/UILogIn/bg/content/btnConfirm";
    readonly StandInServer _server;

    public BootTests()
    {
        EngineLoop.Reset();
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _server = new StandInServer(port);
        _server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", _server.Url);
        // A fresh player: nothing saved on the device, no user loaded.
        Session.credentials.Reset();
        GameUser.inst.reset();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
        _server.Stop();
    }

    // gameSwitch loads the CDN's bundles, the texts and the tables, then goes to the first run's login.
    static void BootToLogIn()
    {
        Host.Scenes.LoadFirst();
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(ConfirmButton) != null, 30f));
        Assert.True(ResManager.instance.isLoadDone);
        Assert.Equal("Play now", GameObject.Find(ConfirmButton + "/Text").GetComponent<Text>().text);
        Assert.True(GamePropertyPool.inst.beanData.configMonsterMap.ContainsKey(3002));
    }

    [Fact(Skip = "the main menu's widgets on blank placeholder prefabs: being mended")]
    public void FirstRunLogsInAndOpensTheMainMenu()
    {
        BootToLogIn();
        Assert.True(Host.Program.Tap(ConfirmButton));
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI/Normal/UIMainScene") != null, 30f));

        Assert.Equal(GameConfig.SCENE_gameMainMenu, Application.loadedLevelName);
        Assert.Equal(new[] { (int)VALRARIX.RpcType.GetServerTime, (int)VALRARIX.RpcType.GetCurrentUser }, _server.ReceivedRpcTypes.Take(2));
        Assert.True(RpcProxy.inst.getServerTimeMS() > 0);
        Assert.Equal(5, GameUser.inst.property.level);
        Assert.True(Session.credentials.HasCaldalioCredentials());
    }

    [Fact]
    public void LoginErrorCodeShowsItsError()
    {
        _server.LoginErrorCode = AccountData.ERROR_CODE_USER_BANNED;
        BootToLogIn();
        Host.Program.Tap(ConfirmButton);
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI/Forward/UIInfoPanel") != null, 10f));

        Assert.Equal("Sign-in failed", GameObject.Find("UI/Forward/UIInfoPanel/titleTxt").GetComponent<Text>().text);
        Assert.Equal("This account has been banned.", GameObject.Find("UI/Forward/UIInfoPanel/infoTxt").GetComponent<Text>().text);
        Assert.Empty(_server.ReceivedRpcTypes);
        Assert.False(GameUser.inst.isInited());
    }
}

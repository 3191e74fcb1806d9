using System;
using System.Net;
using System.Net.Sockets;
using GameServer;
using UnityEngine;
using Xunit;

// The game as the README starts it: the server stand-in on a free loopback port, GAME_SERVER_URL pointed at it,
// the host's scenes from gameSwitch, all on the engine's simulated clock and the server's fixed one (ServerTimeMs).
// Dispose puts the engine back.
public sealed class TestGame : IDisposable
{
    public const string ConfirmButton = "UI/Normal/UILogIn(Clone)/bg/content/btnConfirm";
    public const string MainScene = "UI/Normal/UIMainScene(Clone)";
    public const long ServerTimeMs = 1767787200000; // Wednesday 7 January 2026, 12:00 UTC
    public readonly StandInServer Server;

    public TestGame()
    {
        EngineLoop.Reset();
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = new StandInServer(port) { TimeMs = ServerTimeMs };
        Server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
        // A fresh player: nothing saved on the device, no user loaded.
        Session.credentials.Reset();
        GameUser.inst.reset();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
        Server.Stop();
    }

    // gameSwitch loads the CDN's bundles, the texts and the tables, then goes to the first run's login.
    public void BootToLogIn()
    {
        Host.Scenes.LoadFirst();
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(ConfirmButton) != null, 30f));
    }

    // "Play now": a local account logs in and the main menu opens with the player of stubs/GameServer/user.json.
    public void BootToMainMenu()
    {
        BootToLogIn();
        Assert.True(Host.Program.Tap(ConfirmButton));
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(MainScene) != null, 30f));
        EngineLoop.Run(0.5f);
    }

    // A tap where the player would tap: the active object at that path must exist.
    public static void Tap(string path)
    {
        Assert.True(Host.Program.Tap(path), "nothing to tap at " + path);
    }

    // A tap as the host's command gives it: then 1 s runs.
    public static void TapAndRun(string path)
    {
        Tap(path);
        EngineLoop.Run(1f);
    }

    // The monster list's cards (the monsters beside the team).
    public static ComMonsterCard[] ListCards() => GameObject.Find("UI/Normal/UINormalMonsterList(Clone)/contents/rightBg/scrollView/content").GetComponentsInChildren<ComMonsterCard>();
}

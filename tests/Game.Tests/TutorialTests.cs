using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;
using Xunit;

// The first run: a new player (tutorialStep 0) from the README's start, through the tutorial's intro battle and the
// name popup, on to its first battle.
[Collection("Engine")]
public class TutorialTests : IDisposable
{
    const string Npc = "UI/Tip/ComTutorialNPC(Clone)";
    const string NamePopup = "UI/Forward/UIPopUpSetPlayerName(Clone)/bg/";
    readonly TestGame _game = new TestGame();

    // The tutorial model outlives the engine's reset until the next login: its touch lock goes with the test.
    public void Dispose()
    {
        GameUser.inst.modelTutorial?.forceButtion(null, true);
        _game.Dispose();
    }

    static string Said()
    {
        var text = GameObject.Find(Npc + "/txtNPC");
        return text == null ? null : text.GetComponent<Text>().text;
    }

    // The dialog that says that text shows; once it has come up, a tap anywhere (the release of the button) closes it.
    static void Close(string key)
    {
        string text = LangManager.inst.getText(key);
        Assert.True(EngineLoop.RunUntil(() => Said() == text, 30f), "no dialog " + key + ", the tutorial says: " + Said());
        EngineLoop.Run(1f);
        TestGame.Tap(Npc);
        EngineLoop.Run(0.5f);
    }

    T Sent<T>(RpcType type) => ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(_game.Server.ReceivedRequests.Last(r => r.rpcType == (int)type).data));

    [Fact]
    public void FirstRunPlaysTheIntroBattleNamesThePlayerAndFightsTheFirstBattleWithTheTutorialMonster()
    {
        _game.Server.EditUser = user => user.tutorialStep = 0;
        _game.BootToLogIn();
        TestGame.Tap(TestGame.ConfirmButton);

        // The intro: the tutorial's three heroes against mission 1-1, its dialogs closed as the player taps. The forest
        // beast (3333) stands behind its guards until the tutorial turns it loose on the heroes.
        foreach (var key in new[] { "TUTORIAL_PRE_0_0", "TUTORIAL_PRE_0", "TUTORIAL_PRE_1", "TUTORIAL_PRE_2", "TUTORIAL_PRE_3" })
            Close(key);
        Assert.Equal(GameConfig.SCENE_gameRunning, Application.loadedLevelName);
        Assert.Equal(new[] { 3629, 3631, 3632 }, GameCore.inst.listRoles.Select(m => m.bean.typeId).OrderBy(t => t));
        Close("TUTORIAL_PRE_4");
        Assert.NotNull(GameCore.inst.getGameMonster(3333, GameMonster.TEAM.MONSTER));
        Close("TUTORIAL_0");

        // The name popup: the name is saved, then the intro is.
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(NamePopup + "Button") != null, 10f));
        Assert.True(Host.Program.Type(NamePopup + "InputField", "Hero"));
        TestGame.Tap(NamePopup + "Button");
        Close("TUTORIAL_1");
        Assert.Equal("Hero", Sent<MessageStringId>(RpcType.SavePlayerName).id);
        Assert.Equal(TutorialStep.Step_introBattle, Sent<MessageSaveTutorial>(RpcType.SaveTutorial).step);

        // The first battle: team 1 is the new player's tutorial monster 3635 alone (the shop's 3034 and 3032 and the
        // reward 3041 are kept back), and the tutorial's guide speaks.
        Assert.True(EngineLoop.RunUntil(() => Said() == LangManager.inst.getText("TUTORIAL_2"), 30f));
        Assert.Equal(new[] { 3635 }, GameCore.inst.listRoles.Select(m => m.bean.typeId));
        Assert.DoesNotContain(GameUser.inst.modelMonster.allMap.Values, m => m.typeId == 3034 || m.typeId == 3032 || m.typeId == 3041);
        Assert.Null(GameObject.Find("UI/Forward/UIInfoPanel(Clone)"));
        // The login answered a first play (gs_firstplay), so the analytics posted the new player's record.
        Assert.Contains(_game.Server.ReceivedPosts, p => p.Contains("\"type\":\"user\""));
    }
}

using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;
using Xunit;

// From the main menu to a battle's start, tapped the way a player would: the world map's mission to its pre-battle
// panel; the challenge map's dungeon, tower, expedition and arena to their start command and the battle scene.
// The battle's end is BattleTests'.
[Collection("Engine")]
public class BattleEntryTests
{
    const string Menu = TestGame.MainScene + "/ComMainMenuButton(Clone)/";
    const string Challenge = "UI/Normal/UINormalInstanceMap(Clone)/Container/layout/";
    const string StartBattle = "UI/Forward/UIPopupPreBattle(Clone)/contents/rightBg/battleBtn";

    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    // The player of stubs/GameServer/user.json (level 5) earns xp, then taps Challenge.
    static TestGame OnTheChallengeMap(int xp)
    {
        var game = new TestGame();
        game.BootToMainMenu();
        if (xp > 0) GameUser.inst.property.addReward((int)ItemID.USER_XP, xp, ItemPurpose.PVE);
        TestGame.TapAndRun(Menu + "pvpBtn");
        Assert.Equal(GameConfig.SCENE_instanceMap, Application.loadedLevelName);
        return game;
    }

    // The pre-battle panel's battle button: the start command reaches the server and the battle scene loads.
    static T Start<T>(TestGame game, RpcType command)
    {
        TestGame.Tap(StartBattle);
        Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == GameConfig.SCENE_gameRunning, 10f));
        RpcRequest request = game.Server.ReceivedRequests.Single(r => r.rpcType == (int)command);
        return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(request.data));
    }

    [Fact]
    public void BattleOpensTheWorldMapAndAMissionItsPreBattlePanel()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.TapAndRun(Menu + "battleBtn");
        Assert.Equal(GameConfig.SCENE_gameWorldMap, Application.loadedLevelName);
        Assert.Equal("Chapter 1", GameObject.Find("UI/Normal/UINormalWorldMap(Clone)/Container/chapter1").GetComponent<Text>().text);

        // Chapter 1 is open: its missions list, and the first one's battle button opens its pre-battle panel.
        TestGame.TapAndRun("UI/Normal/UINormalWorldMap(Clone)/Container/chapter1");
        var mission = ViewMgr.Get<UINormalMissionList>().GetComponentsInChildren<ComWorldMapMissionEntry>()[0];
        Assert.Equal("Stage 1-1", mission.transform.Find("chapterNameTxt").GetComponent<Text>().text);
        TestGame.TapAndRun(Path(mission.battleBtn.transform));
        Assert.True(ViewMgr.Exist<UIPopupPreBattle>());
        var status = GameData.getInst().battleStatus;
        Assert.Equal((BeanBattleTeam.TEAM_PVE, 1, 1), (status.currentTeam.teamType, status.mapId, status.missionId));
        Assert.DoesNotContain((int)RpcType.StartBattle, game.Server.ReceivedRpcTypes);
    }

    [Fact]
    public void DungeonReadyStartsTheDaysDungeonBattle()
    {
        using var game = OnTheChallengeMap(6100); // level 12 opens the daily dungeon
        TestGame.TapAndRun(Challenge + "map3");
        // The server's weekday (TestGame's Wednesday) picks the dungeon, its first difficulty is preselected.
        var today = GamePropertyPool.inst.beanData.configDungeonList[UtilDateTime.dayWeek(RpcProxy.inst.getServerDate()) - 1];
        Assert.Equal(LangManager.inst.getText("DUNGEON_NAME_" + today.id + "_1"),
            GameObject.Find("UI/Normal/UINormalDungeon(Clone)/content/rightContainer/dungeonNameTxt").GetComponent<Text>().text);
        TestGame.TapAndRun("UI/Normal/UINormalDungeon(Clone)/content/rightContainer/readyBtn");

        var sent = Start<MessageIntTwoId>(game, RpcType.StartDungeonBattle);
        Assert.Equal((today.id, 1), (sent.id1, sent.id2));
        var status = GameData.getInst().battleStatus;
        Assert.Equal((BeanBattleTeam.TEAM_DUNGEON, today.id, 1), (status.currentTeam.teamType, status.dungeonBean.dungeonId, status.dungeonBean.level));
    }

    [Fact]
    public void TowerFloorBattleTakesATicketAndStartsTheTowerBattle()
    {
        using var game = OnTheChallengeMap(1000); // level 6 opens the tower
        int tickets = GameUser.inst.property.getCount((int)ItemID.TOWER_TICKET);
        TestGame.TapAndRun(Challenge + "map2");
        TestGame.TapAndRun("UI/Normal/UINormalTower(Clone)/content/rightContainer/ComTowerLevel(Clone)/battleBtn");

        var sent = Start<MessageStartTowerBattle>(game, RpcType.StartTowerBattle);
        Assert.Equal((300, 1, false), (sent.id, sent.level, sent.repeat));
        var status = GameData.getInst().battleStatus;
        Assert.Equal((BeanBattleTeam.TEAM_TOWER, 300, 1, false), (status.currentTeam.teamType, status.towerId, status.towerLevel, status.isTowerRepeat));
        Assert.Equal(tickets - 1, GameUser.inst.property.getCount((int)ItemID.TOWER_TICKET));
    }

    [Fact]
    public void ExpeditionReadyMissionStartsTheExpeditionBattle()
    {
        // The challenge map's only way to the expedition: it reopens it when the player comes back from an
        // expedition battle (its fourth entry stays disabled).
        using var game = new TestGame();
        game.BootToMainMenu();
        GameData.getInst().setEnterMode(GameData.ENTER_BATTLE_MODE.EXPEDITION, 1);
        TestGame.Tap(Menu + "pvpBtn");
        Assert.True(EngineLoop.RunUntil(() => ViewMgr.Exist<UINormalExpedition>(), 5f));
        // The prefab's two mission slots, which the blank placeholder lacks, before the view starts.
        Transform slots = ViewMgr.Get<UINormalExpedition>().transform.Find("contentMask/content/missionContainer");
        slots.Find("slot1");
        slots.Find("slot2");
        EngineLoop.Run(1f);
        var missions = slots.GetComponentsInChildren<ComExpeditionMission>();
        Assert.Equal(2, missions.Length);
        TestGame.TapAndRun(Path(missions[0].transform));

        var sent = Start<MessageIntTwoId>(game, RpcType.StartExpeditionBattle);
        Assert.Equal((ConfigExpedition.ID_EXPEDITION, 1), (sent.id1, sent.id2));
        var status = GameData.getInst().battleStatus;
        Assert.Equal((BeanBattleTeam.TEAM_EXPEDITION, 1), (status.currentTeam.teamType, status.expeditionLevel));
        Assert.NotNull(status.pvpOpponent);
    }

    // The arena's battle (user.json's progress, stage 1-8 cleared, opens it) takes a ticket; its opponent comes in the
    // answer (ResponseNewStartPvpBattle.opponent): the first other player of stubs/GameServer/players.json (Friend, score
    // 950). The teams fight it out on the engine's clock, EndPvpBattle names the opponent and the win, and the result
    // screen shows the new score: user.json's 900 and the 18 points a win over 950 is worth. The tier it reaches pays its
    // first-reach reward once: the next end, a loss, pays nothing.
    [Fact]
    public void ArenaBattleIsFoughtToEndPvpBattleAndShowsTheNewScore()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.TapAndRun(Menu + "pvpBtn");
        TestGame.TapAndRun(Challenge + "map1");
        int tickets = GameUser.inst.property.getCount((int)ItemID.PVP_TICKET);
        TestGame.TapAndRun("UI/Normal/UINormalPVP(Clone)/rightContainer/battleBtn");
        TestGame.Tap(StartBattle);
        Assert.True(EngineLoop.RunUntil(() => game.Server.ReceivedRpcTypes.Contains((int)RpcType.NewStartPvpBattle), 5f));
        Assert.Equal(tickets - 1, GameUser.inst.property.getCount((int)ItemID.PVP_TICKET));
        Assert.True(EngineLoop.RunUntil(() => game.Server.ReceivedRpcTypes.Contains((int)RpcType.EndPvpBattle), 150f));
        Assert.Equal("Friend", GameData.getInst().battleStatus.pvpOpponent.playerName);
        var end = ProtoBuf.Serializer.Deserialize<MessageEndPvpBattle>(new MemoryStream(game.Server.ReceivedRequests.Single(r => r.rpcType == (int)RpcType.EndPvpBattle).data));
        Assert.Equal(("2", true), (end.opponentId, end.win));
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UI/Normal/UIBattleResultPVP(Clone)/scoreTxt") != null, 10f));
        Assert.Equal("918", GameObject.Find("UI/Normal/UIBattleResultPVP(Clone)/scoreTxt").GetComponent<Text>().text);
        Assert.Equal(918, GameUser.inst.modelLeaderBoard.score);
        int gems = GameUser.inst.property.getCount((int)ItemID.GEM);
        Assert.True(gems > 320);
        GameUser.inst.modelLeaderBoard.addScoreOnPvPEnd(-10);
        Assert.Equal(gems, GameUser.inst.property.getCount((int)ItemID.GEM));
    }
}

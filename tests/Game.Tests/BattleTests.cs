using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using VALRARIX;
using Xunit;

// The engine is one for the process (EngineLoop.Reset destroys every object), so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The battle's end (GameCore → UI: revive offer, result screens, end command) and the map scenes' root
// scripts, in the scenes host/ builds. The tables, texts and bundles come from the stand-in CDN the way the
// game loads them; the player is stubs/GameServer/user.json.
[Collection("Engine")]
public class BattleTests : System.IDisposable
{
	class Runner : MonoBehaviour { }

	readonly TestGame _game = new TestGame();
	GameServer.StandInServer _server => _game.Server;

	public BattleTests()
	{
		if (!ResManager.instance.isLoadDone)
		{
			var runner = new GameObject("runner").AddComponent<Runner>();
			runner.StartCoroutine(ResManager.instance.loadMainfest());
			runner.StartCoroutine(ResManager.instance.loadBundles(null));
			Assert.True(EngineLoop.RunUntil(() => ResManager.instance.isLoadDone, 60));
		}
		LangManager.inst.load(LangConfig.LangType.l_en);
		GamePropertyPool.inst.LoadPropertyData();
		string userFile = Path.Combine(System.AppContext.BaseDirectory, "../../../../../stubs/GameServer/user.json");
		GameUser.inst.reset();
		GameUser.inst.init(JsonConvert.DeserializeObject<BeanUser>(File.ReadAllText(userFile)));
		RpcProxy.inst.initServer("session-1", _server.Url + GameServer.StandInServer.RpcPath);
		RpcProxy.inst.initServerTime(TestGame.ServerTimeMs);
		Host.Scenes.Install();
	}

	public void Dispose()
	{
		_game.Dispose();
		Session.credentials.Reset();
	}

	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		EngineLoop.Step();
	}

	int Count(RpcType type) => System.Array.FindAll(_server.ReceivedRpcTypes, t => t == (int)type).Length;

	[Fact]
	public void LostCampaignBattleOffersReviveAndGivingUpEndsItOnce()
	{
		GameData.getInst().createBattleStatus(-1);
		GameData.getInst().battleStatus.setBattle(1, 1);
		Load(GameConfig.SCENE_gameRunning);
		EngineLoop.Run(1f);
		int ends = Count(RpcType.EndBattle);

		// The team falls: a campaign battle may be revived, so the end waits for the player's choice.
		GameCore.inst.setGameOver(false);
		Assert.True(EngineLoop.RunUntil(() => ViewMgr.Exist<UIRevive>(), 30));
		EngineLoop.Run(1f);
		Assert.Equal(ends, Count(RpcType.EndBattle));
		Assert.False(ViewMgr.Exist<UIBattleResultDefeat>());

		// Giving up opens the defeat screen, and the battle's end goes out once.
		GameObject cancel = ViewMgr.Get<UIRevive>().transform.Find("cancelBtn").gameObject;
		ExecuteEvents.Execute(cancel, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
		Assert.True(EngineLoop.RunUntil(() => Count(RpcType.EndBattle) > ends, 10));
		EngineLoop.Run(1f);
		Assert.True(ViewMgr.Exist<UIBattleResultDefeat>());
		Assert.Equal(ends + 1, Count(RpcType.EndBattle));
	}

	[Fact]
	public void WonCampaignBattleShowsVictoryKeepsItsStarsAndEndsItOnce()
	{
		GameData.getInst().createBattleStatus(-1);
		GameData.getInst().battleStatus.setBattle(1, 1);
		Load(GameConfig.SCENE_gameRunning);
		EngineLoop.Run(1f);
		int ends = Count(RpcType.EndBattle);

		// A hit's critical chance is the attacker's own plus its jewels' (none here), so some of many hits are critical.
		GameMonster role = GameCore.inst.listRoles[0];
		Assert.True(role.bean.critChance > 0);
		Assert.Contains(Enumerable.Range(0, 200).Select(_ => GameFormula.getDamage(role.go, GameCore.inst.listMonster[0].go, new SkillInfo(role.bean, 0, 1))), d => d.isCriticalHit);

		// The whole team of three stands at the end: three stars, which the victory screen's clip event (doShowStar, named
		// in its prefab entry) draws.
		GameCore.inst.setGameOver(true);
		Assert.True(EngineLoop.RunUntil(() => ViewMgr.Exist<UIBattleResultVictoryPVE>(), 30));
		Assert.True(EngineLoop.RunUntil(() => Count(RpcType.EndBattle) > ends, 10));
		EngineLoop.Run(2f);
		Assert.All(new[] { 1, 2, 3 }, i => Assert.NotNull(GameObject.Find("UI/Forward/UIBattleResultVictoryPVE(Clone)/starEmpty" + i + "/star" + i)));
		Assert.Equal(3, GameData.getInst().battleStatus.pveStar);
		Assert.Equal(3, GameUser.inst.modelCampaign.getMissionStar(1, 1, GameBattleStatus.getCampaignDifficult()));
		Assert.Equal(ends + 1, Count(RpcType.EndBattle));
	}

	[Fact]
	public void CampaignBattleStartedByBattleHelperIsFoughtToItsEndAndSendsTheMissionAndStars()
	{
		GameData.getInst().createBattleStatus(-1);
		GameData.getInst().battleStatus.setBattle(1, 1);
		// A signed-in player: the loading scene goes on to the battle only with a saved login.
		Session.credentials.SaveCaldalioAndClearNetworkCredentials("1", "local-token-1");
		BattleHelper.startPVEBattle(1, 1, GameBattleStatus.getCampaignDifficult());

		// The start banner is up until the fight starts.
		const string StartBanner = "UI/Normal/UINormalBattleCenter(Clone)/Start";
		Assert.True(EngineLoop.RunUntil(() => GameObject.Find(StartBanner) != null, 30));
		Assert.True(EngineLoop.RunUntil(() => GameCore.inst.isFighting, 30));
		EngineLoop.Step();
		Assert.Null(GameObject.Find(StartBanner));

		// Nobody steps in: the teams walk up (once their Animator is in MOVE), fight both waves of mission 1
		// on the engine's clock, and GameCore ends the battle.
		Assert.True(EngineLoop.RunUntil(() => Count(RpcType.EndBattle) > 0, 60));
		Assert.True(GameCore.inst.isGameOver());
		RpcRequest request = System.Array.Find(_server.ReceivedRequests, r => r.rpcType == (int)RpcType.EndBattle);
		var end = ProtoBuf.Serializer.Deserialize<MessageEndBattle>(new MemoryStream(request.data));
		Assert.Equal((1, 1), (end.mapId, end.missionId));
		Assert.Equal((2, 1), (end.monsterKilled, end.bossKilled));
		// Mission 1's waves are weak: the whole team stands at the end, three stars.
		Assert.True(GameData.getInst().battleStatus.isBattleWin);
		Assert.Equal(3, end.star);
	}

	[Fact]
	public void DungeonBossFightWonEndsOnTheDungeonsVictoryScreen()
	{
		// The team at level 12 against the fire dungeon's first level: nobody steps in, and its boss falls. A boss skill
		// the tables lack throws, which the game's error handler (it hears every logged exception) turns into its restart
		// dialog.
		var exceptions = new System.Collections.Generic.List<string>();
		Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Exception) exceptions.Add(text); };
		Application.logMessageReceived += onLog;
		try
		{
			foreach (int id in new[] { 1, 2, 3 })
			{
				GameUser.inst.modelMonster.getMonster(id).setLevel(12);
			}
			GameData.getInst().createBattleStatus();
			GameData.getInst().battleStatus.setDungeon(100, 1);
			Load(GameConfig.SCENE_gameRunning);

			// The end goes to the server, whose answer (the level's rewards) opens the victory screen.
			Assert.True(EngineLoop.RunUntil(() => ViewMgr.Exist<UIBattleResultVictoryDungeon>(), 120));
		}
		finally { Application.logMessageReceived -= onLog; }
		Assert.Empty(exceptions);
		Assert.True(GameData.getInst().battleStatus.isBattleWin);
		Assert.Equal(1, Count(RpcType.EndDungeonBattle));
	}

	// A tower floor's end tells the server whether it is a first clear: floor 1 won first advances the tower, won again
	// as a repeat run (ComTowerLevel's farm) it goes out as no first clear and leaves the tower where it was.
	[Fact]
	public void TowerFloorWonSendsAFirstClearOnlyTheFirstTime()
	{
		foreach (bool repeat in new[] { false, true })
		{
			GameData.getInst().createBattleStatus();
			GameData.getInst().battleStatus.setTower(300, 1, repeat);
			Load(GameConfig.SCENE_gameRunning);
			EngineLoop.Run(1f);
			GameCore.inst.setGameOver(true);
			Assert.True(EngineLoop.RunUntil(() => ViewMgr.Exist<UIBattleResultVictoryPVE>(), 30));
			EngineLoop.Run(2f);
			var end = ProtoBuf.Serializer.Deserialize<MessageEndTowerBattle>(new MemoryStream(System.Array.FindLast(_server.ReceivedRequests, r => r.rpcType == (int)RpcType.EndTowerBattle).data));
			Assert.Equal((1, true, !repeat), (end.level, end.win, end.first));
			Assert.Equal(1, GameUser.inst.modelTower.currentUnlockLevel);
		}
	}

	[Fact]
	public void WorldMapSceneOpensTheWorldMap()
	{
		Load(GameConfig.SCENE_gameWorldMap);
		EngineLoop.Run(0.5f);
		Assert.True(ViewMgr.Exist<UINormalWorldMap>());
	}
}

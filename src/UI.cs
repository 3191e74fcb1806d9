using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's screens, beside GameCore on the CameraWraper object of the gameRunning scene: it
/// opens the battle HUD, and when GameCore ends the battle it reports the end to the server once
/// (the end command of the battle's kind) and opens that kind's result screen. A loss that may be
/// revived first offers UIRevive: a revive counts and the battle goes on; giving up (UIRevive then
/// opens the defeat screen itself) ends it.
/// </summary>
public class UI : MonoBehaviour
{
	private GameCore _gameCore;
	private bool _endSent;
	private bool _waitRevive;

	private void Start()
	{
		_gameCore = GetComponent<GameCore>();
		ViewMgr.Open<UINormalBattleLeftTop>();
		ViewMgr.Open<UINormalBattleRightTop>();
		ViewMgr.Open<UINormalBattleCenter>();
		ViewMgr.Open<UINormalHurtText>();
		ViewMgr.Open<UINormalBlockBottom>();

		if (GameUser.inst.modelTutorial.isOn)
		{
			ViewMgr.Open<UITutorial>();
		}
	}

	public void onGameWin()
	{
		countRevive();
		GameBattleStatus status = GameData.getInst().battleStatus;
		switch (status.currentTeam.teamType)
		{
			case MonsterConst.BATTLE_PVP:
				sendEndBattle(true, null);
				ViewMgr.Open<UIBattleResultPVP>();
				break;
			case MonsterConst.BATTLE_GUILD:
				// The dungeon's rewards come with the server's answer, and its victory screen
				// grants them.
				sendEndBattle(true, () => ViewMgr.Open<UIBattleResultVictoryDungeon>());
				break;
			default:
				// Campaign, expedition and tower: the victory screen keeps the progress.
				sendEndBattle(true, null);
				ViewMgr.Open<UIBattleResultVictoryPVE>();
				break;
		}
	}

	public void onGameLoss(bool canRevive)
	{
		countRevive();
		if (canRevive && !_endSent)
		{
			_waitRevive = true;
			ViewMgr.Open<UIRevive>();
			return;
		}
		sendEndBattle(false, null);
		if (GameData.getInst().battleStatus.currentTeam.teamType == MonsterConst.BATTLE_PVP)
		{
			ViewMgr.Open<UIBattleResultPVP>();
		}
		else
		{
			ViewMgr.Open<UIBattleResultDefeat>();
		}
	}

	/// <summary>
	/// Another end after the revive offer means the player revived.
	/// </summary>
	private void countRevive()
	{
		if (_waitRevive)
		{
			_waitRevive = false;
			GameData.getInst().battleStatus.reviveCount++;
		}
	}

	private void Update()
	{
		if (!_waitRevive)
		{
			return;
		}
		if (!_gameCore.isGameOver())
		{
			// GameCore.reSpawnRoleTeam: the team fights on.
			countRevive();
		}
		else if (!ViewMgr.Exist<UIRevive>())
		{
			// Given up: UIRevive opened the defeat screen.
			_waitRevive = false;
			sendEndBattle(false, null);
		}
	}

	/// <summary>
	/// Sends the battle's end once; onDone runs when it has gone out (for a dungeon, when the server
	/// has answered with the rewards).
	/// </summary>
	private void sendEndBattle(bool isWin, System.Action onDone)
	{
		if (_endSent)
		{
			return;
		}
		_endSent = true;
		GameBattleStatus s = GameData.getInst().battleStatus;
		switch (s.currentTeam.teamType)
		{
			case MonsterConst.BATTLE_PVE:
				new RpcCommandEndBattle(s.mapId, s.missionId, GameBattleStatus.getCampaignDifficult(), s.pveStar, s.reviveCount, s.pveEnemyKilled, s.pveBossKilled).execute();
				break;
			case MonsterConst.BATTLE_PVP:
				new RpcCommandEndPvpBattle(s.pvpOpponent.uid, isWin).execute();
				break;
			case MonsterConst.BATTLE_GUILD:
				BattleHelper.endDungeonBattle(s.beanDeadEnemy, onDone);
				return;
			case MonsterConst.BATTLE_EXPEDITION:
				new RpcCommandEndExpeditionBattle(s.expeditionLevel, isWin, s.reviveCount, getTeamHps(s)).execute();
				break;
			case MonsterConst.BATTLE_ENDLESSTOWER:
				new RpcCommandEndTowerBattle(s.towerId, s.towerLevel, isWin, s.reviveCount, s.isTowerRepeat).execute();
				break;
		}
		if (onDone != null)
		{
			onDone();
		}
	}

	/// <summary>
	/// The hp each team member ends the expedition level with (0 when fallen), carried to the next.
	/// </summary>
	private List<VALRARIX.BeanMonsterHp> getTeamHps(GameBattleStatus s)
	{
		List<VALRARIX.BeanMonsterHp> hps = new List<VALRARIX.BeanMonsterHp>();
		foreach (int id in s.currentTeam.monsterIdList)
		{
			GameMonster monster = _gameCore.getGameMonster(GameUser.inst.modelMonster.getMonster(id).typeId);
			VALRARIX.BeanMonsterHp hp = new VALRARIX.BeanMonsterHp();
			hp.id = id;
			hp.hp = monster == null || monster.isDead ? 0 : monster.hp;
			hps.Add(hp);
		}
		return hps;
	}
}

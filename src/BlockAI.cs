/*
 * Spends blocks automatically on the leader-type monsters in _gameCore.listMonster over time.
 * reset, also run by onSomeOneDead, collects the monsters whose summonType is _LEADER, picks
 * leaderMonsterID and zeroes the counters. tick, called once per frame, waits out a start delay.
 * After that, every _timePerBlock seconds it grants one block and 0.34 leader credit and lets
 * tryUseBlock spend on the next monster in turn. cycleBlockList caps each monster's share until it
 * is cleared on every 13th grant.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlockAI {

	private int cycleBlockTotalCount = 12;
	private int cycleBlockCount;
	/// <summary>
	/// Indexed like gameMonsterList; a leader stops receiving at 6 and any other monster at 3.
	/// </summary>
	private int[] cycleBlockList = new int[10];
	public int blockCount = 5;
	/// <summary>
	/// Three grants give 1.02, which is enough for one leader spend.
	/// </summary>
	private float leaderBlockCount;
	private int currentIndex = -1;
    List<GameMonster> gameMonsterList = new List<GameMonster>();
	public int leaderMonsterID;
	private float _curTime;
	private float _timePerBlock = 1f;
	private float _timeWaitStartTotal = 0.5f;
	private float _timeWaitStart;
	private GameCore _gameCore;
	public BlockAI(GameCore gameCore, float timePerBlock){
		_gameCore = gameCore;
		_timePerBlock = timePerBlock;
	}
	public void onSomeOneDead()
	{
		reset ();
	}
	public void reset(){
		leaderBlockCount = 0;
		currentIndex = -1;
		_curTime = 0;
		cycleBlockCount = 0;
		_timeWaitStart = 0;
		blockCount = 5;
		_timeWaitStart = 0;
		_timeWaitStartTotal = 2f;
		gameMonsterList.Clear ();
		for (int i =0;i<_gameCore.listMonster.Count;i++)
		{
			if (_gameCore.listMonster[i].summonType == MONSTER_SUMMON_TYPE._LEADER)
			{	
				gameMonsterList.Add (_gameCore.listMonster[i]);
			}
		}
		// The opponent's leaderTypeId is kept if that monster is alive; otherwise the first living
		// collected monster takes over.
		if (_gameCore.isPvp ()) 
		{
			if(gameMonsterList.Count > 0)
			{
				leaderMonsterID = GameData.getInst().battleStatus.pvpOpponent.leaderTypeId;
				if (_gameCore.getGameMonster(leaderMonsterID, GameMonster.TEAM.MONSTER) == null || _gameCore.getGameMonster(leaderMonsterID, GameMonster.TEAM.MONSTER).isDead)
				{	
					for (int i = 0; i < gameMonsterList.Count; i++)
					{
						if (_gameCore.getGameMonster(gameMonsterList[i].bean.typeId, GameMonster.TEAM.MONSTER) != null  && !_gameCore.getGameMonster(gameMonsterList[i].bean.typeId, GameMonster.TEAM.MONSTER).isDead)
						{	
							leaderMonsterID = gameMonsterList[i].bean.typeId;
							break;
						}
					}
				}
            }
		} 
		else if(_gameCore.listMonster.Count > 0)
		{
			leaderMonsterID = _gameCore.listMonster[0].bean.typeId;
		}
		clearSycleList();
	}
	private void clearSycleList(){
		for (int i = 0; i < cycleBlockList.Length; i++) {
			cycleBlockList [i] = 0;
		}
	}
	public bool durningWaitTime(){
		if (_timeWaitStart < _timeWaitStartTotal) {
			return true;
		}
		return false;
	}
	public void tick(){
		// _curTime keeps growing during the wait, so with a 1 second block time the first grant
		// comes on the first frame after the 2 second wait.
		_curTime += Time.deltaTime;
		_timeWaitStart += Time.deltaTime;
		if (durningWaitTime ()) {
			return;
		}
		if (_curTime > _timePerBlock) {
			_curTime = 0;
			blockCount ++;
			cycleBlockCount ++;
			leaderBlockCount += 0.34f;
			tryUseBlock ();
			if (cycleBlockCount > cycleBlockTotalCount) {
				cycleBlockCount = 0;
				clearSycleList ();
			}
		}
	}
	/// <summary>
	/// Returns false only in PvP or with bossType 2, and only for a tier 3 monster with 4 or more
	/// stars whose mode is neither combo-3 mode.
	/// </summary>
	private bool needCombo3(GameMonster gameMonster){
		ConfigMonster configMonster = gameMonster.bean.configMonster;
		if (gameMonster.bean.bossType == 2 || _gameCore.isPvp ()) {
			if (configMonster.tier == 3 && gameMonster.bean.star >= 4) {
				PassiveSkill.PASSIVE_SKILL_MODE mode = gameMonster.bean.configMonster.passiveSkillMode;
				if (mode == PassiveSkill.PASSIVE_SKILL_MODE.M_COMBO_3 || mode == PassiveSkill.PASSIVE_SKILL_MODE.M_COMBO_3_REPLACE)
                {
					return true;
				}
				return false;
			}
		}
		return true;
	}
	private void tryUseBlock(){
		if (gameMonsterList.Count == 0) {
			return;
		}
		if (!_gameCore.isFighting) {
			return;
		}
		currentIndex ++;
		if (currentIndex >= gameMonsterList.Count)
        {
			currentIndex = 0;
		}
		GameMonster gameMonster = gameMonsterList [currentIndex];
		bool isLeader = gameMonster.bean.typeId == leaderMonsterID;
		if (isLeader) {
			// The cap is checked before spending, so one call can pass it; for example, a leader
			// at 5 can reach 7.
			if (cycleBlockList [currentIndex] >= 6) {
				return;
			}
		} else {
			if (cycleBlockList [currentIndex] >= 3) {
				return;
			}
		}
		if (needCombo3(gameMonster)) {
			// A leader pays 2 blocks plus one credit; any other case needs 3 blocks, or nothing is
			// spent.
			if (isLeader && blockCount >= 2 && leaderBlockCount >= 1f) {
				blockCount -= 2;
				leaderBlockCount -= 1;
				gameMonster.addSkill(3);
				cycleBlockList [currentIndex] += 3;
			} else if (blockCount>=3) {
				blockCount -= 3;
				gameMonster.addSkill(3);
				cycleBlockList [currentIndex] += 3;
			}
		} else{
			if (isLeader && leaderBlockCount >= 1f) {
				leaderBlockCount -= 1;
				gameMonster.addSkill(1);
				cycleBlockList [currentIndex] += 1;
			} 
			if(blockCount >= 1){
				blockCount --;
				gameMonster.addSkill(1);
				cycleBlockList [currentIndex] += 1;
			}
		}	
	}
}

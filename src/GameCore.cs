/*
 * Runs one battle as a Unity component. Start reads the battle status from GameData, creates the
 * spirits, the player's roles, the BlockAI and the first enemy wave, in that order. Each frame
 * Update drives the time scale, the ground tint, every unit and spirit and the BlockAI, then
 * checkGameOver either spawns the next wave or ends the fight. listRoles and listMonster hold each
 * side's living units, summons included, and feed both the targeting helpers and the end-of-battle
 * counts. The static inst is set in Awake, and other code reads shared values through it, such as
 * GameFormula reading pveEnemyAtkScale and atkGlobalRate.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCore:MonoBehaviour
{
    public const bool TEST_BALANCE_MODE = false;
    public const bool TEST_SPECIAL = false;
    public const bool TEST_PASSIVE = false;
    public const bool TEST_HEAL = false;
    public const bool TEST_EFFECT_MODE = false;
    /// <summary>
    /// Ticked once per frame at the start of Update's work.
    /// </summary>
    public RewardInBattle rewardInBattle = new RewardInBattle();
    /// <summary>
    /// Index into _speedList that Update copies into Time.timeScale each frame, so it has to stay
    /// within 0..2.
    /// </summary>
    public int _speedLv = 0;
    public bool isGBL;//是否是国服活动
    /// <summary>
    /// Only counts down when isGBL is set. Start sets it to 20 seconds, and each new wave adds 5
    /// while it is still positive.
    /// </summary>
    public float timeLeft = 0;
    public GameSpirit roleSpirit;
    public GameSpirit monsterSpirit;
    private bool _isGameOver = false;
    private UI _ui;
    public UnityEngine.Camera uiCamera;
    public GameObject newGround;
    /// <summary>
    /// Ground renderers whose material has a _Color property and whose name does not contain
    /// "skip". These are the ones Update tints toward _targetColor.
    /// </summary>
    private Renderer[] _listRender;
    private List<float> _speedList = new List<float>() { 1f, 2f, 3f };
    public List<GameMonster> listRoles = new List<GameMonster>();
    public List<GameMonster> listMonster = new List<GameMonster>();
    public List<GameMonster> listDead = new List<GameMonster>();
    /// <summary>
    /// Yaw offsets in degrees that checkTooCrowed tries in order: straight ahead first, then
    /// alternating left and right at widening angles. The first free spot wins.
    /// </summary>
    private static List<float> ANGLE_LIST = new List<float>() { 0, -10, 10, -20, 20, -30, 30, -45, 45, -60, 60, -90, 90, -120, 120, -150, 150, 180, 0 };
    public Vector3 lastDeadMonsterPos = Vector3.zero;
    public Vector3 bossBornPos = Vector3.zero;
    /// <summary>
    /// One bean list per wave, indexed by currentWaveIndex. Its count sets totalWave.
    /// </summary>
    private List<List<BeanMonster>> enemyWave;
    public int currentWaveIndex = 0;
    public int totalWave = 1;
    public static GameCore inst;
    /// <summary>
    /// Time.time of the last successful reposition. checkTooCrowed does nothing within one second
    /// of it.
    /// </summary>
    public float thinkTooCrowedTime;
    public bool isSpecialAttackMode = false;
    private Color _targetColor = Color.white;
    public bool isFighting = false;
    private float atkGlobalRateTime = 0;
    /// <summary>
    /// PvP-only ramp that multiplies every physical hit. Update adds 0.3 every 30 seconds, so after
    /// 90 seconds of PvP it is 1.9.
    /// </summary>
    public float atkGlobalRate = 1f;
    public BlockAI blockAI;
    public bool bossComing = false;
    public bool tutorialPause = false;//暂停战斗
    /// <summary>
    /// Keyed by frontAdjust. createMonsters uses it to count down the remaining units in each row
    /// while frontTotal keeps each row's size.
    /// </summary>
    private Dictionary<float, int> frontCount = new Dictionary<float, int>();
    private Dictionary<float, int> frontTotal = new Dictionary<float, int>();
    /// <summary>
    /// Time accumulated with no enemies left before the next wave spawns, reset once it reaches 1
    /// second.
    /// </summary>
    private float roundWaitTime = 0;
    public float pveEnemyAtkScale = 1;
    public bool pauseEndBattleUI = false;
    /// <summary>
    /// Remaining duration of the darkened special-attack tint. It only runs while fixBlackTime is
    /// set.
    /// </summary>
    private float blackTimeLeft = 0;
    private bool fixBlackTime = false;
    private int summonIndex = 0;

    private void Awake()
    {
        inst = this;
        atkGlobalRate = 1f;
        atkGlobalRateTime = 0;
        uiCamera = ViewMgr.uiCamera;
        _ui = GetComponent<UI>();
    }

    public bool isNewbiePlayer()
    {
        return false;
    }

    /// <summary>
    /// Summons never qualify. Otherwise a role, any unit in PvP, or a monster with bossType 2 needs
    /// tier 3 or more and star 4 or more.
    /// </summary>
    public bool isPassiveAttackEnabled(GameMonster gameMonster)
    {
        if (gameMonster.summonType != GameMonster.SUMMON_TYPE.NONE)
        {
            return false;
        }

        if (gameMonster.team == GameMonster.TEAM.ROLE || isPvp() || (gameMonster.team == GameMonster.TEAM.MONSTER && gameMonster.bean.bossType == 2))
        {
            if (gameMonster.bean.configMonster.tier >= 3 && gameMonster.bean.star >= 4)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The summon check comes first because createSummon can reuse the source's bean, so a boss's
    /// summon would otherwise pass the bossType test.
    /// </summary>
    public bool isSpEnabled(GameMonster gameMonster)
    {
        if (gameMonster.summonType != GameMonster.SUMMON_TYPE.NONE)
        {
            return false;
        }

        if (gameMonster.bean.bossType != 0)
        {//boss 可用主动技能
            return true;
        }

        if (gameMonster.team == GameMonster.TEAM.ROLE && gameMonster.bean.configMonster.tier >= 2)
        {
            return true;
        }

        if (isPvp() && gameMonster.bean.configMonster.tier >= 2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Creation order matters: createEnemys calls blockAI.reset(), so BlockAI must be constructed
    /// before the first wave is built.
    /// </summary>
    private void Start()
    {
        BattleAssetCache.cacheEffect();
        if (inst.isNewbiePlayer())
        {
            _speedList[0] = 0.9f;
        }

        float bpm = 1f;

        _listRender = newGround.GetComponentsInChildren<Renderer>();
        List<Renderer> listTemp = new List<Renderer>();
        listTemp.AddRange(_listRender);
        // The loop runs backwards so RemoveAt does not shift entries that have not been checked
        // yet.
        for (int i = listTemp.Count - 1; i >= 0; i--)
        {
            if (!listTemp[i].material.HasProperty("_Color") || listTemp[i].name.IndexOf("skip") != -1)
            {
                listTemp.RemoveAt(i);
            }
        }
        _listRender = listTemp.ToArray();

        GameBattleStatus battleStatus = GameData.getInst().battleStatus;
        if (battleStatus.dungeonBean != null && battleStatus.dungeonBean.dungeonId == 106)
        {
            isGBL = true;
            this.timeLeft = 20f;
        }

        // In PvP the opponent's aiTimePerBlock goes to BlockAI; in every other mode BlockAI gets
        // 1.
        if (battleStatus.pvpOpponent != null)
        {
            bpm = battleStatus.pvpOpponent.aiTimePerBlock;
        }
        this.enemyWave = battleStatus.getEnemyWaveList();
        this.totalWave = this.enemyWave.Count;

        // create spirit
        createSpirits();
        createRoles(false);
        blockAI = new BlockAI(this, bpm);

        createEnemys();

        if (battleStatus.pvpOpponent != null)
        {
            GameEventListener.inst.dispatchEvent(6, null);
        }
        else if (battleStatus.missionBean != null)
        {
            // Campaign difficulty 1 maps to 1, 2 to 1.2 and 3 to 1.4. Any other value leaves 1, so
            // enemy hits scale by 1.0x, 1.2x or 1.4x.
            this.pveEnemyAtkScale = 1f;
            if (GameBattleStatus.getCampaignDifficult() == 1)
            {
                this.pveEnemyAtkScale = 1f;
            }
            else if (GameBattleStatus.getCampaignDifficult() == 2)
            {
                this.pveEnemyAtkScale = 1.2f;
            }
            else if (GameBattleStatus.getCampaignDifficult() == 3)
            {
                this.pveEnemyAtkScale = 1.4f;
            }

            GameEventListener.inst.dispatchEvent(4, battleStatus.missionBean.mapID.ToString());
        }
        else
        {
            GameEventListener.inst.dispatchEvent(4, null);
        }
    }

    /// <summary>
    /// A skill point of 1 or less adds 0.1, 2 adds 0.3 and 3 adds 0.5. Anything above 3 adds
    /// nothing. The bottom UI still refreshes for ROLE even when there is no role spirit.
    /// </summary>
    public void addSpiritValue(GameMonster.TEAM team, int skillPoint)
    {
        GameSpirit spirit = team == GameMonster.TEAM.ROLE ? roleSpirit : monsterSpirit;
        if (spirit != null)
        {
            if (skillPoint <= 1)
            {
                spirit.addSpiritValue(0.1f);
            }
            else if (skillPoint == 2)
            {
                spirit.addSpiritValue(0.3f);
            }
            else if (skillPoint == 3)
            {
                spirit.addSpiritValue(0.5f);
            }
        }

        if (team == GameMonster.TEAM.ROLE)
        {
            UINormalBlockBottom.inst.updatePlayerSpirit();
        }
    }

    private void createSpirits()
    {
        // A spiritId of 0 means the team has no spirit, and roleSpirit stays null.
        int spiritID = GameData.getInst().battleStatus.currentTeam.spiritId;
        if (spiritID != 0)
        {
            roleSpirit = new GameSpirit(GameMonster.TEAM.ROLE, this, spiritID);
            roleSpirit.createActor();
        }

        // The enemy side only gets a spirit in PvP when the opponent carries one. Otherwise
        // monsterSpirit stays null and Update skips it.
        if (isPvp() && GameData.getInst().battleStatus.pvpOpponent.beanSpirit != null)
        {
            monsterSpirit = new GameSpirit(GameMonster.TEAM.MONSTER, this, GameData.getInst().battleStatus.pvpOpponent.beanSpirit.id);
            monsterSpirit.createActor();
        }
    }

    private void initFackWave()
    {
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so any index from 0 to Count-1 can be
    /// picked. An empty list returns null.
    /// </summary>
    public GameMonster getRandomMonster(GameMonster.TEAM team)
    {
        List<GameMonster> list = team == GameMonster.TEAM.ROLE ? listRoles : listMonster;
        if (list.Count >= 1)
        {
            return list[Random.Range(0, list.Count)];
        }
        return null;
    }

    /// <summary>
    /// A linear scan by straight-line distance. The first unit wins on ties, and an empty list
    /// returns null. The far search starts at 0, so a unit standing exactly at from is never
    /// returned as the farthest.
    /// </summary>
    public GameMonster getNearFarMonster(GameMonster.TEAM team, Vector3 from, bool isNear = true)
    {
        List<GameMonster> list = team == GameMonster.TEAM.ROLE ? listRoles : listMonster;
        float dis;
        if (isNear)
        {
            dis = 999999;
            GameMonster nearMonster = null;
            for (int i = 0; i < list.Count; i++)
            {
                GameMonster gameMonster = list[i];
                float mydis = (gameMonster.go.transform.position - from).magnitude;
                if (mydis < dis)
                {
                    nearMonster = gameMonster;
                    dis = mydis;
                }
            }
            return nearMonster;
        }
        else
        {

            dis = 0;
            GameMonster farMonster = null;
            for (int i = 0; i < list.Count; i++)
            {
                GameMonster gameMonster = list[i];
                float mydis = (gameMonster.go.transform.position - from).magnitude;
                if (mydis > dis)
                {
                    farMonster = gameMonster;
                    dis = mydis;
                }
            }
            return farMonster;
        }
    }

    /// <summary>
    /// Returns the first non-summon unit with a matching typeId, so a summon copying the same bean
    /// is skipped. A team value other than ROLE or MONSTER yields null.
    /// </summary>
    public GameMonster getGameMonster(int typeId, GameMonster.TEAM team = GameMonster.TEAM.ROLE)
    {
        if (team == GameMonster.TEAM.ROLE)
        {
            foreach (GameMonster monster in listRoles)
            {
                if (monster.bean.typeId == typeId && monster.summonType == GameMonster.SUMMON_TYPE.NONE)
                {
                    return monster;
                }
            }
        }
        else if (team == GameMonster.TEAM.MONSTER)
        {
            foreach (GameMonster monster in listMonster)
            {
                if (monster.bean.typeId == typeId && monster.summonType == GameMonster.SUMMON_TYPE.NONE)
                {
                    return monster;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Turning the mode on keeps the longest black time requested so far. Turning it off is ignored
    /// while a fixed black time is still counting down, so the ground only returns to white once
    /// Update sees blackTimeLeft drop below 0. When no fixed time was set, it returns to white
    /// immediately.
    /// </summary>
    public void setSpecialMode(bool on, GameMonster monster, ConfigSkill configSkill)
    {
        if (on)
        {
            // A skill whose blackTime does not exceed the time already left leaves both the timer
            // and fixBlackTime as they were.
            if (configSkill.blackTime > blackTimeLeft)
            {
                blackTimeLeft = configSkill.blackTime;
                fixBlackTime = true;
            }

            _targetColor = new Color(0.27450982f, 0.27450982f, 0.27450982f, 1f);
            isSpecialAttackMode = true;
        }
        else
        {
            if ((fixBlackTime && blackTimeLeft < 0) || fixBlackTime == false)
            {
                _targetColor = Color.white;
                isSpecialAttackMode = false;
                fixBlackTime = false;
                blackTimeLeft = 0;
            }
        }
    }



    /// <summary>
    /// With tutorial mask 1 active, the method only dispatches an event and returns before
    /// _isGameOver is set. checkGameOver will therefore call it again on later frames.
    /// </summary>
    public void setGameOver(bool isWin)
    {
        ModelTutorial model = GameUser.inst.modelTutorial;
        if (model.isOn && model.hasMask(1u))
        {
            GameEventListener.inst.dispatchEvent(10015, null);
            return;
        }
        GameBattleStatus battleStatus = GameData.getInst().battleStatus;
        if (_isGameOver == false)
        {
            _isGameOver = true;
            // For teamType 3 in a dungeon whose config rewards by enemy kills, the battle always
            // counts as a win.
            if (battleStatus.currentTeam.teamType == 3 && battleStatus.dungeonBean.configDungeon.isRewardByEnemyKill())
            {
                isWin = true;
            }

            battleStatus.isBattleWin = isWin;
            if (isWin)
            {
                // Stars equal the surviving non-summon roles, capped at 3. With four survivors,
                // for example, pveStar ends at 3.
                battleStatus.pveStar = 0;
                foreach (GameMonster monster in listRoles)
                {
                    if (monster.isDead == false && monster.summonType == GameMonster.SUMMON_TYPE.NONE)
                    {
                        battleStatus.pveStar++;
                    }
                }

                battleStatus.pveStar = Mathf.Min(battleStatus.pveStar, 3);
            }

            // Slow motion on the end of the battle. Update then adds 0.004 per frame while
            // _isGameOver is set, taking about 225 frames to get back to 1.
            Time.timeScale = 0.1f;
            if (isWin)
            {
                //战斗结束后后端对前端的数据做检测
                BattleValidate battleValidate = GameData.getInst().battleStatus.battleValidate;
                battleValidate.recordFinalHP();
                battleValidate.cheaterCheck();
                battleValidate.traceLog();

                GameEventListener.inst.dispatchEvent(EventEx.EVENT_END_BATTLE_BEGIN, null);
            }
            else
            {
                GameEventListener.inst.dispatchEvent(10017, null);
            }
            UINormalBattleLeftTop.inst.fadeOut();
            UINormalBlockBottom.inst.fadeOut();
            StartCoroutine(uiPopup());
        }
    }

    //hp 0 -> reset
    public void reSpawnRoleTeam()
    {
        _isGameOver = false;
        isFighting = false;
        createRoles(true);
        UINormalBlockBottom.inst.onRespawn();
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so the 2 seconds pass slowly while the time scale is
    /// still ramping up from 0.1. The loop then yields one frame at a time for as long as
    /// pauseEndBattleUI is set.
    /// </summary>
    private System.Collections.IEnumerator uiPopup()
    {
        GameBattleStatus status = GameData.getInst().battleStatus;
        yield return new WaitForSeconds(2f);
        while (pauseEndBattleUI)
        {
            yield return false;
        }

        if (status.isBattleWin)
        {
            _ui.onGameWin();
        }
        else
        {
            // A loss passes true to onGameLoss for teamType 1 or 4, and for teamType 3 outside
            // isGBL. Every other loss passes false.
            if (status.currentTeam.teamType == 1 ||
                status.currentTeam.teamType == 4 ||
                (status.currentTeam.teamType == 3 && !this.isGBL))
            {
                _ui.onGameLoss(true);
            }
            else
            {
                _ui.onGameLoss(false);

            }
        }
    }

    public void quitGame()
    {
        // Marks the battle over and restores normal speed directly, skipping setGameOver's slow
        // motion, validation and delayed popup.
        _isGameOver = true;
        Time.timeScale = 1f;
        GameData.getInst().battleStatus.isBattleWin = false;
        _ui.onGameLoss(false);
    }

    public bool isGameOver()
    {
        return _isGameOver;
    }

    public void createSummon(GameMonster src, Vector3 pos, GameMonster.SUMMON_TYPE summonType, DamageInfo damageInfo)
    {
        List<float> list = damageInfo.configSkill.comboImprove;
        // comboImprove is indexed by skillPoint - 1, clamped at 0. A skillPoint of 3 reads entry
        // 2, and a skillPoint of 0 or 1 reads entry 0.
        float ratio = list[Mathf.Max(0, damageInfo.skillInfo.skillPoint - 1)];

        // The incoming x is discarded for a random lane, then limitPos clamps the result. A SUMMON
        // type is moved 3 units along z toward the enemy side, positive for roles and negative for
        // monsters.
        pos.x = Random.Range(-3.5f, 3.5f);
        pos = GameMonster.limitPos(pos);
        if (summonType == GameMonster.SUMMON_TYPE.SUMMON)
        {
            float forward = src.team == GameMonster.TEAM.ROLE ? 3 : -3;
            pos.z += forward;
        }
        GameMonster gameMonster = null;
        float summonRate = -1;
        // Skill 4641 builds a separate bean of type 3024 at the source's level, evolution, power
        // and star, with a summon rate of 1. Every other skill reuses the source's own bean at a
        // rate of 0.7.
        if (damageInfo.configSkill.id == 4641)
        {
            BeanMonster bean1 = new BeanMonster();
            //没有皮肤属性信息
            bean1.initWithLevel(-1, 3024, src.bean.level, src.bean.evolLevel, src.bean.power, src.bean.star, 0, ratio, 0f, 1f, 1f);
            gameMonster = new GameMonster(bean1, src.team, 0, 0, this);
            summonRate = 1f;
        }
        else
        {
            gameMonster = new GameMonster(src.bean, src.team, 0, 0, this);
            summonRate = 0.70f;
        }

        // The summon joins its source team's list, so it is updated, targeted and counted like any
        // other unit of that side.
        gameMonster.createActor(0, pos, false, summonType, ratio, summonRate);
        gameMonster.summonSrc = src;
        if (src.team == GameMonster.TEAM.ROLE)
        {
            this.listRoles.Add(gameMonster);
        }
        else if (src.team == GameMonster.TEAM.MONSTER)
        {
            this.listMonster.Add(gameMonster);
        }
    }

    private void createRoles(bool isRespawn)
    {
        ModelMonster modelMonster = GameUser.inst.modelMonster;
        // Bean lookups follow the order of the current team's monster id list.
        List<int> roles = GameData.getInst().battleStatus.currentTeam.monsterIdList;
        List<BeanMonster> list = new List<BeanMonster>();

        for (int i = 0; i < roles.Count; i++)
        {
            list.Add(modelMonster.getMonster(roles[i]));
        }
        createMonsters(list, listRoles, GameMonster.TEAM.ROLE, 0, isRespawn);
    }

    private void createEnemys()
    {
        if (UINormalBattleCenter.inst != null)
        {
            UINormalBattleCenter.inst.showWave();
        }
        // Builds the wave at currentWaveIndex, so checkGameOver advances the index before calling
        // this.
        List<BeanMonster> enemys = enemyWave[currentWaveIndex];
        createMonsters(enemys, listMonster, GameMonster.TEAM.MONSTER, currentWaveIndex, false);
        blockAI.reset();
    }


    private void createMonsters(List<BeanMonster> list, List<GameMonster> monsterList, GameMonster.TEAM team, int currentWaveIndex, bool isRespawn)
    {
        // If every bean shares one frontAdjust and there are more than two, one bean is pushed
        // forward by 2 into its own row. That bean is the last bossType 1 bean found, or the first
        // bean when there is no boss. The change is made on the bean object itself.
        bool sameGrid = true;
        int i;
        int bossIndex = -1;
        for (i = 0; i < list.Count; i++)
        {
            BeanMonster monster = list[i];
            if (monster.bossType == 1)
            {
                bossIndex = i;
            }
            int preIndex = Mathf.Max(0, i - 1);
            BeanMonster monster1 = list[preIndex];
            if (monster.frontAdjust != monster1.frontAdjust)
            {
                sameGrid = false;
                break;
            }
        }
        if (sameGrid && list.Count > 2)
        {

            int indexTemp = 0;
            if (bossIndex == -1)
            {
                indexTemp = 0;
            }
            else
            {
                indexTemp = bossIndex;
            }

            list[indexTemp].frontAdjust += 2;

        }

        // The first pass sizes each row. In the second pass the counter is decremented before use,
        // so in a row of three the units get index 2, 1 and 0, each with a total of 3.
        frontCount.Clear();
        frontTotal.Clear();
        for (i = 0; i < list.Count; i++)
        {
            BeanMonster monster = list[i];
            if (frontCount.ContainsKey(monster.frontAdjust) == false)
            {
                frontCount[monster.frontAdjust] = 0;
                frontTotal[monster.frontAdjust] = 0;
            }
            frontCount[monster.frontAdjust] = frontCount[monster.frontAdjust] + 1;
            frontTotal[monster.frontAdjust] = frontTotal[monster.frontAdjust] + 1;
        }
        for (i = 0; i < list.Count; i++)
        {
            BeanMonster monster = list[i];

            frontCount[monster.frontAdjust] = frontCount[monster.frontAdjust] - 1;

            int count = frontCount[monster.frontAdjust];
            int total = frontTotal[monster.frontAdjust];

            GameMonster gameMonster = new GameMonster(monster, team, count, total, this);
            gameMonster.createActor(currentWaveIndex, Vector3.zero, isRespawn, GameMonster.SUMMON_TYPE.NONE);
            monsterList.Add(gameMonster);
            // Only the first spawn of the player's roles is recorded for validation; enemies and
            // respawns are not.
            if (team == GameMonster.TEAM.ROLE && isRespawn == false)
            {
                BattleValidate battleValidate = GameData.getInst().battleStatus.battleValidate;
                battleValidate.holdMonster(gameMonster);
                battleValidate.recordHPMax(gameMonster.hpMax);
                battleValidate.recordAtk(gameMonster.bean.attack);
                battleValidate.recordLevel(gameMonster.bean.level);
                battleValidate.recordTypeID(gameMonster.bean.typeId);
            }
        }
    }

    public void shake(float time)
    {
        if (time > 0 && !_isGameOver)
            GameCamera.inst.startShake(time);
    }

    public bool isPvp()
    {
        return GameData.getInst().battleStatus.currentTeam.teamType == 2;
    }

    /// <summary>
    /// The role leader comes from the bottom UI and is 0 if that UI does not exist. The enemy
    /// leader comes from blockAI.
    /// </summary>
    public static int getLeaderID(GameMonster.TEAM team)
    {
        if (team == GameMonster.TEAM.ROLE)
        {
            if (UINormalBlockBottom.inst != null)
            {
                return UINormalBlockBottom.inst.getLeaderTypeID();
            }
        }
        else
        {
            return inst.blockAI.leaderMonsterID;
        }

        return 0;
    }

    /// <summary>
    /// Runs at most once per second and only while fighting. It looks for a teammate within 1.2
    /// units that is attacking something other than itself. It then searches for a free spot at
    /// this unit's first-skill range around that teammate's target, on this unit's own side:
    /// backward for roles and forward for monsters.
    /// </summary>
    public void checkTooCrowed(GameMonster gameMonster)
    {
        GameMonster.TEAM team = gameMonster.team;
        if (Time.time - thinkTooCrowedTime <= 1f)
        {
            return;
        }
        if (!isFighting) return;
        List<GameMonster> list = team == GameMonster.TEAM.ROLE ? listRoles : listMonster;
        List<GameMonster> top = new List<GameMonster>();
        top.AddRange(listRoles);
        top.AddRange(listMonster);
        for (int i = 0; i < list.Count; i++)
        {
            GameMonster monster = list[i];
            // Only the first crowding teammate found is handled, because of the break after the
            // angle search.
            if (monster != gameMonster && monster.getState() == GameMonster.STATE.ATTACK && monster._skillTargets[0] != monster && Vector3.Distance(monster.go.transform.position, gameMonster.go.transform.position) < 1.2f)
            {
                Vector3 temp = Vector3.zero;
                GameMonster target = monster._skillTargets[0];
                Vector3 dir;
                if (team == GameMonster.TEAM.ROLE)
                {
                    dir = Vector3.back * gameMonster.bean.skillList[0].configSkill.range;
                }
                else
                {
                    dir = Vector3.forward * gameMonster.bean.skillList[0].configSkill.range;
                }
                for (int t = 0; t < ANGLE_LIST.Count; t++)
                {
                    // A default Quaternion is all zeros, but assigning eulerAngles replaces it
                    // with a pure yaw rotation of ANGLE_LIST[t] degrees.
                    Quaternion q = new Quaternion();
                    Vector3 euler = q.eulerAngles;
                    euler.y = ANGLE_LIST[t];
                    q.eulerAngles = euler;
                    temp = target.go.transform.position + q * dir;
                    temp = GameMonster.limitPos(temp);

                    bool isEmpty = true;

                    // A candidate is free when no unit of either side other than this one stands
                    // within 1.2 units of it.
                    foreach (GameMonster m in top)
                    {
                        if (m != gameMonster && Vector3.Distance(m.go.transform.position, temp) < 1.2f)
                        {
                            isEmpty = false;
                            break;
                        }
                    }

                    if (isEmpty)
                    {
                        // 此点可用
                        break;
                    }
                }
                // If no angle was free, temp holds the last candidate, which is the 0-degree spot
                // again. The unit still gets a move target and the timestamp is updated.
                if (temp != Vector3.zero)
                {
                    gameMonster.runAwayHopeValue++;
                    gameMonster.runAwayMovePostion = temp;
                    thinkTooCrowedTime = Time.time;
                }
                break;
            }
        }
    }

    private void Update()
    {
        if (fixBlackTime)
        {
            // Comparing against the value before subtraction makes the switch-off fire only on the
            // frame the timer crosses below zero.
            float temp = blackTimeLeft;

            blackTimeLeft -= Time.deltaTime;
            if (blackTimeLeft < 0 && temp >= 0)
            {
                setSpecialMode(false, null, null);
            }
        }
        rewardInBattle.tick();
        if (_isGameOver)
        {
            float timeScale = Time.timeScale;
            timeScale += 0.004f;
            timeScale = Mathf.Min(1f, timeScale);
            Time.timeScale = timeScale;
        }
        else if (ViewMgr.Exist<UIPopupBattleMenu>())
        {
            // An open battle menu pauses the game. Update reapplies the chosen speed as soon as
            // the menu is gone.
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = _speedList[_speedLv];
        }

        if (isPvp())
        {
            atkGlobalRateTime += Time.deltaTime;
            if (atkGlobalRateTime > 30)
            {
                atkGlobalRateTime = 0;
                this.atkGlobalRate += 0.3f;
            }
        }
        // Each frame every ground renderer moves about deltaTime*10 of the way from the first
        // renderer's current color toward the target. When the time scale is 0, deltaTime is 0 and
        // the tint holds still.
        Color currentColor = _listRender[0].sharedMaterial.color;
        if (currentColor != _targetColor)
        {
            for (int i = 0; i < _listRender.Length; i++)
            {
                Renderer renderer = _listRender[i];
                renderer.material.color = Color.Lerp(currentColor, _targetColor, Time.deltaTime * 10);
            }
        }

        int pNum = 0;
        int mNum = 0;
        // Iterating from the end keeps the remaining lower indices valid if an update removes the
        // current entry. Summons are not counted, so a side left with only summons counts as
        // empty.
        for (int i = listRoles.Count - 1; i >= 0; i--)
        {
            GameMonster monster = listRoles[i];
            monster.update();
            if (monster.summonType == GameMonster.SUMMON_TYPE.NONE)
            {
                pNum += 1;
            }
        }

        for (int i = listMonster.Count - 1; i >= 0; i--)
        {
            GameMonster monster = listMonster[i];
            monster.update();
            if (monster.summonType == GameMonster.SUMMON_TYPE.NONE)
            {
                mNum += 1;
            }
        }

        for (int i = 0; i < this.listDead.Count; i++)
        {
            GameMonster monster = listDead[i];
            monster.update();
        }

        if (this.roleSpirit != null)
        {
            this.roleSpirit.update();
        }

        // The enemy spirit and BlockAI stop once the battle is over, while the role spirit keeps
        // updating.
        if (!_isGameOver && this.monsterSpirit != null)
        {
            this.monsterSpirit.update();
            this.monsterSpirit.tickSpiritAI();
        }

        if (!_isGameOver)
        {
            blockAI.tick();
        }
        checkGameOver(pNum, mNum);
    }


    /// <summary>
    /// Enemies are checked before roles, so if both sides reach zero on the same frame, the result
    /// is a win or the next wave.
    /// </summary>
    private void checkGameOver(int rolesCount, int monsterCount)
    {
        if (_isGameOver)
        {
            return;
        }

        if (isGBL)
        {
            // The isGBL timer only runs while isFighting is set. When it expires, every unit on
            // both sides is marked dead, the monsters play an effect, and the battle ends as a
            // loss.
            if (timeLeft >= 0 && isFighting == true)
            {
                timeLeft -= Time.deltaTime;
                if (timeLeft < 0)
                {
                    foreach (GameMonster monster in listRoles)
                    {
                        monster.hp = 0;
                        monster.isDead = true;
                    }

                    foreach (GameMonster monster in listMonster)
                    {
                        monster.hp = 0;
                        monster.isDead = true;
                        monster.gameEffect.createEffect("other_gbl_bomb", null, monster);
                    }
                    setGameOver(false);
                    return;
                }
            }
        }
        if (monsterCount == 0)
        {
            if (currentWaveIndex >= enemyWave.Count - 1)
            {//胜利
                setGameOver(true);
                UINormalBattleCenter.inst.markDeadAnim(); // 倒计时动画：立即销毁
            }
            else
            {
                // Before the next wave, the empty state has to hold for 1 second of scaled time.
                // Roles are then flagged to move up, isFighting is cleared, and isGBL gains 5
                // seconds if time is left.
                roundWaitTime += Time.deltaTime;
                if (roundWaitTime >= 1f)
                {
                    currentWaveIndex += 1;
                    createEnemys();
                    foreach (GameMonster m in listRoles)
                    {
                        m.readyToRunToNewRound = true;
                    }
                    if (isGBL && timeLeft > 0)
                    {
                        timeLeft += 5f;
                    }
                    isFighting = false;
                    roundWaitTime = 0;
                }
            }
        }
        else if (rolesCount == 0)
        {
            isFighting = false;
            setGameOver(false);
        }
    }
}

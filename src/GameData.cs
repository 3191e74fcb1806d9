/*
 * Keeps in-memory session state: the current scene name, how and where battle is being entered,
 * the selected monster and the current battle status. One instance is shared through getInst,
 * which creates it on first call. The constructor registers itself as that instance and clears the
 * enter-mode fields.
 */
using System.Collections.Generic;

using VALRARIX;

// <summary>
// save data in memery;
// <summary>
public class GameData {

    private static GameData _inst;
    public const int TEAM_TYPE_CAMPAIGN = 1, TEAM_TYPE_PVP = 2, TEAM_TYPE_DUNGEON = 3, TEAM_TYPE_TEAM = 4, TEAM_TYPE_TOWER = 5;

    public string sceneName = GameConfig.SCENE_gameMainMenu;
    public GameData() {
        // Any later new GameData() replaces the shared instance, so getInst returns whichever was
        // built last.
        _inst = this;
        resetEnterMode();
    }

    // battle setting
    public enum GAME_STYLE {
        UU,
    };
    public enum GAME_TARGET {
        ALIVE, KILL_ALL
    };
    public enum GAME_MODE {
        Run, Charge, Stand
    }
    /// <summary>
    /// Null until createBattleStatus or createTestBattleStatus runs, since only those two methods
    /// can assign it.
    /// </summary>
    public GameBattleStatus battleStatus {
        get;
        private set;
    }

    public static GameData getInst() {
        if (_inst == null) {
            new GameData();
        }
        return _inst;
    }

    public enum ENTER_BATTLE_MODE {
        NONE, PVE, PVP, DUNGEON, TOWER, EXPEDITION
    }

    public ENTER_BATTLE_MODE enterMode {
        get;
        set;
    }
    public int battleID {
        get;
        set;
    }
    public int levelID {
        get;
        set;
    }

    public BeanMonster currentBeanMonster; //训练师当前选择怪兽【包含 [选择怪兽详情]、[怪兽升星]、[怪兽升级]】


    public void createTestBattleStatus() {
        // Builds a fixed status with team -1 and one 3-star monster reward, passing null for the
        // other reward lists.
        battleStatus = new GameBattleStatus(-1);
        battleStatus.setBattle(1, 1);

        List<BeanMonsterReward> monsterWinPhaseReward = new List<BeanMonsterReward>();
        BeanMonsterReward monsterReward = new BeanMonsterReward();
        monsterReward.id = 1000;//代表第1000个battle
        monsterReward.typeId = 3321;
        monsterReward.star = 3;
        monsterWinPhaseReward.Add(monsterReward);
        battleStatus.addRandomReward(null, monsterWinPhaseReward, null);
    }

    public void createBattleStatus(int team = -1) {
        battleStatus = new GameBattleStatus(team);
    }

    public void resetEnterMode() {
        enterMode = ENTER_BATTLE_MODE.NONE;
        // -1 marks no battle or level and matches the defaults of setEnterMode.
        battleID = -1;
        levelID = -1;
    }

    public void setEnterMode(ENTER_BATTLE_MODE mode, int battleID = -1, int levelID = -1) {
        enterMode = mode;
        this.battleID = battleID;
        this.levelID = levelID;
    }
}

/*
 * Holds the tutorial constants and models one tutorial step: an id, its script, and lists of
 * triggers, conditions and executors filled by the add methods. isMatchTrigger reports whether any
 * trigger fits an incoming event id and parameter. isMatchCondition checks the conditions. execute
 * runs the executors once, after which isFinished is true and the step no longer matches.
 */
using System;
using System.Collections.Generic;

public class TutorialStep
{
    public const int Step_introBattle = 2;
    public const int Step_battle1 = 4;
    public const int Step_shop = 5;
    public const int Step_battle2 = 6;
    /// <summary>
    /// Step_allDone has the same value as Step_battle2. UNLOCK_MISSION and WAIT_IAP reuse the
    /// Step_battle1 and Step_shop values, 4 and 5.
    /// </summary>
    public const int Step_allDone = 6;
    public const int UNLOCK_MISSION = Step_battle1, WAIT_IAP = Step_shop;

    /// <summary>
    /// The mini steps are distinct powers of two from 1 to 262144, so several fit in one int as bit
    /// flags; Step_mini_dailyBonus | Step_mini_dungeon is 68.
    /// </summary>
    public const int Step_mini_jewel = 1;
    public const int Step_mini_farm = 2;
    public const int Step_mini_dailyBonus = 4;
    public const int Step_mini_quest = 8;
    public const int Step_mini_spirit_set_team = 16;
    public const int Step_mini_spirit_battle = 32;
    public const int Step_mini_dungeon = 64;
    public const int Step_mini_tower = 128;
    public const int Step_mini_pvp = 256;
    public const int Step_mini_honor = 512;
    public const int Step_mini_monster_upgrade = 1024;
    public const int Step_mini_mail = 2048;
    public const int Step_mini_social = 4096;
    public const int Step_mini_fuse = 8192;
    public const int Step_mini_spirit_870 = 16384;
    public const int Step_mini_spirit_871 = 32768;
    public const int Step_mini_spirit_872 = 65536;
    public const int Step_mini_spirit_873 = 131072;
    public const int Step_mini_spirit_874 = 262144;
    public const int UNLOCK_MONSTER_BTN = Step_mini_monster_upgrade, BATTLE_TO_INSTANCE = Step_mini_dungeon;


    public const int Monster_main = 3635;
    public const int Monster_toPowerUp = 3032;
    public const int Monster_enemy_battle = 3041;
    public const int Monster_shopItem_1 = 4;
    public const int Monster_shopItem_2 = 3;
    public const int Monster_shop_1 = 3034;
    public const int Monster_shop_2 = 3032;
    public const int Monster_battleReward = 3041;
    public const int Monster_StoryBattlePlayer1 = 3632;
    public const int Monster_StoryBattlePlayer2 = 3629;
    public const int Monster_StoryBattlePlayer3 = 3631;
    public const int Monster_StoryBattleEnemy1 = 3333;
    public const int Monster_StoryBattleEnemy2 = 3626;
    public const int Monster_StoryBattleEnemy3 = 3628;

    private List<TutorialTrigger> _triggerList = new List<TutorialTrigger>();
    private List<Func<bool>> _conditionList = new List<Func<bool>>();
    private List<Action> _executorList = new List<Action>();

    public TutorialStep(TutorialScript script, string id)
    {
        this.script = script;
        this.id = id;
    }
    public List<TutorialTrigger> triggerList
    {
        get
        {
            return _triggerList;
        }
    }
    public TutorialScript script { get; private set; }
    public string id { get; private set; }
    public bool isFinished { get; private set; }

    public void addTrigger(int id, string param = null)
    {
        _triggerList.Add(new TutorialTrigger(id, param));
        // Each call also reports the event id to GameUser.inst.modelTutorial.addListenerCount, so
        // a duplicate id is reported again.
        GameUser.inst.modelTutorial.addListenerCount(id);
    }
    public void addCondition(Func<bool> condition)
    {
        _conditionList.Add(condition);
    }
    public void addExecutor(Action executor)
    {
        _executorList.Add(executor);
    }
    public bool isMatchTrigger(int id, string param)
    {
        // A finished step never matches. With no triggers the loop finds nothing and the result is
        // false.
        if (isFinished)
            return false;
        for (int i = 0; i < _triggerList.Count; ++i)
        {
            if (_triggerList[i].isMatch(id, param))
                return true;
        }
        return false;
    }
    public bool isMatchCondition()
    {
        // All conditions must return true. The first false stops the loop so later conditions are
        // not called, and an empty list passes.
        for (int i = 0; i < _conditionList.Count; ++i)
        {
            if (!_conditionList[i]())
                return false;
        }
        return true;
    }
    public void execute()
    {
        // Executors run in the order they were added. isFinished is set only after the loop, so if
        // an executor throws, the flag stays false and a later call starts again from the first
        // executor.
        if (!isFinished)
        {
            for (int i = 0; i < _executorList.Count; ++i)
            {
                _executorList[i]();
            }
        }
        isFinished = true;
    }

}

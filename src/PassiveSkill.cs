/*
 * Decides when a monster's passive skill fires, and fires it. The constructor turns a mode into a
 * trigger condition, a threshold in _para, a success chance and flags. recordAndCheck receives
 * game events and accumulates counts, while check handles the condition-free mode. Both are gated
 * by GameCore.isPassiveAttackEnabled and, where the mode requires it, by the buff controller's
 * hasPassiveOtherComble3 flag. Both then call applySkill, which rolls the chance, shoots directly
 * or queues the skill, and after a successful roll clears the counters and that buff.
 */
using UnityEngine;

public class PassiveSkill
{
    public enum PASSIVE_SKILL_MODE
    {
        O_COMBO_3_M_COUNT_1,
        O_COMBO_3_M_COUNT_1_REPLACE,

        O_COMBO_3,
        M_COMBO_3,
        M_COMBO_3_REPLACE,
        M_COUNT_1,
        M_COUNT_1_CHANCE,
        M_COUNT_3,
        M_COUNT_4,
        M_COUNT_5,
        M_NORMAL_ATTACK_3,
        M_NORMAL_ATTACK_4,
        M_NORMAL_ATTACK_5,
        HIT_CHANCE,
        HIT_CHANCE_P10,
        HIT_CHANCE_P20,
    }

    public enum PASSIVESKILL_CONDITION
    {
        NONE,
        BLOCK_COUNT,
        BLOCK_COMBO,
        NORMAL_ATTACK_COUNT,
        HIT,
    }


    /// <summary>
    /// Trigger settings fixed by the constructor: the event kind, the threshold or exact combo
    /// size, and the probability applySkill uses.
    /// </summary>
    PASSIVESKILL_CONDITION _condition;
    int _para;
    float _paraChance = 1f;
    bool _needOtherComble3;

    /// <summary>
    /// _isReplace swaps out the monster's last queued skill instead of adding one; _isDirectly
    /// shoots at the target immediately instead of queuing.
    /// </summary>
    bool _isReplace;
    bool _isDirectly;

    /// <summary>
    /// Running totals kept across calls; only clear resets them.
    /// </summary>
    int skillBlockCount;
    int normalAttackCount;
    public GameMonster gameMonster;

    public PassiveSkill(GameMonster gameMonster, PASSIVE_SKILL_MODE mode)
    {
        this.gameMonster = gameMonster;
        // The first two checks are separate ifs, and both of their modes then fall through the
        // else-if chain below unchanged. A mode matching no branch keeps condition NONE, threshold
        // 0 and chance 1.
        if (mode == PASSIVE_SKILL_MODE.O_COMBO_3_M_COUNT_1)
        {
            _needOtherComble3 = true;
            _condition = PASSIVESKILL_CONDITION.BLOCK_COUNT;
            _para = 1;
        }
        if (mode == PASSIVE_SKILL_MODE.O_COMBO_3_M_COUNT_1_REPLACE)
        {
            _needOtherComble3 = true;
            _isReplace = true;
            _condition = PASSIVESKILL_CONDITION.BLOCK_COUNT;
            _para = 1;
        }
        if (mode == PASSIVE_SKILL_MODE.O_COMBO_3)
        {
            _needOtherComble3 = true;
            _condition = PASSIVESKILL_CONDITION.NONE;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_COMBO_3)
        {
            _condition = PASSIVESKILL_CONDITION.BLOCK_COMBO;
            _para = 3;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_COMBO_3_REPLACE)
        {
            _condition = PASSIVESKILL_CONDITION.BLOCK_COMBO;
            _para = 3;
            _isReplace = true;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_COUNT_1)
        {
            _condition = PASSIVESKILL_CONDITION.BLOCK_COUNT;
            _para = 1;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_COUNT_1_CHANCE)
        {
            _condition = PASSIVESKILL_CONDITION.BLOCK_COUNT;
            _para = 1;
            _paraChance = 0.5f;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_COUNT_3)
        {
            _condition = PASSIVESKILL_CONDITION.BLOCK_COUNT;
            _para = 3;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_COUNT_4)
        {
            _condition = PASSIVESKILL_CONDITION.BLOCK_COUNT;
            _para = 4;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_COUNT_5)
        {
            _condition = PASSIVESKILL_CONDITION.BLOCK_COUNT;
            _para = 5;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_NORMAL_ATTACK_3)
        {
            _condition = PASSIVESKILL_CONDITION.NORMAL_ATTACK_COUNT;
            _para = 3;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_NORMAL_ATTACK_4)
        {
            _condition = PASSIVESKILL_CONDITION.NORMAL_ATTACK_COUNT;
            _para = 4;
        }
        else if (mode == PASSIVE_SKILL_MODE.M_NORMAL_ATTACK_5)
        {
            _condition = PASSIVESKILL_CONDITION.NORMAL_ATTACK_COUNT;
            _para = 5;
        }
        else if (mode == PASSIVE_SKILL_MODE.HIT_CHANCE)
        {
            _condition = PASSIVESKILL_CONDITION.HIT;
            _para = 1;
            _paraChance = 0.5f;
            _isDirectly = true;
        }
        else if (mode == PASSIVE_SKILL_MODE.HIT_CHANCE_P10)
        {
            _condition = PASSIVESKILL_CONDITION.HIT;
            _para = 1;
            _paraChance = 0.1f;
            _isDirectly = true;
        }
        else if (mode == PASSIVE_SKILL_MODE.HIT_CHANCE_P20)
        {
            _condition = PASSIVESKILL_CONDITION.HIT;
            _para = 1;
            _paraChance = 0.2f;
            _isDirectly = true;
        }

    }

    public bool isEnablePassiveSkill()
    {
        return GameCore.inst.isPassiveAttackEnabled(gameMonster);
    }
    public void recordAndCheck(PASSIVESKILL_CONDITION condition, int para, GameObject shootTarget)
    {
        if (!isEnablePassiveSkill())
            return;

        bool pass = false;
        if (condition == _condition)
        {
            // Counts add up across calls: with threshold 3, three calls with para 1 pass on the
            // third. Because the counter is reset only after a successful chance roll, a failed
            // roll leaves it at or above the threshold, and the next event passes again.
            if (condition == PASSIVESKILL_CONDITION.NORMAL_ATTACK_COUNT)
            {
                normalAttackCount += para;
                if (normalAttackCount >= _para)
                {
                    pass = true;
                }
            }
            else if (condition == PASSIVESKILL_CONDITION.BLOCK_COMBO)
            {
                // The combo size must match exactly rather than act as a minimum: with threshold
                // 3, a combo of 4 does not pass.
                if (_para == para)
                {
                    pass = true;
                }
            }
            else if (condition == PASSIVESKILL_CONDITION.BLOCK_COUNT)
            {
                skillBlockCount += para;
                if (skillBlockCount >= _para)
                {
                    pass = true;
                }
            }
            else if (condition == PASSIVESKILL_CONDITION.HIT)
            {
                // Every hit passes; the chance roll in applySkill thins it out, so a chance of 0.1
                // fires on about one hit in ten.
                pass = true;
            }
        }

        // Counting has already happened by this point, so events blocked here still build toward
        // the threshold.
        if (_needOtherComble3 && !gameMonster.buffController.hasPassiveOtherComble3)
        {
            pass = false;
        }

        if (pass)
        {
            applySkill(shootTarget);
        }
    }

    /// <summary>
    /// Only mode O_COMBO_3 has condition NONE, so for every other mode check passes nothing beyond
    /// the enable test.
    /// </summary>
    public void check()
    {
        if (!isEnablePassiveSkill())
            return;

        bool pass = false;
        if (_condition == PASSIVESKILL_CONDITION.NONE)
        {
            pass = true;
        }

        if (_needOtherComble3 && !gameMonster.buffController.hasPassiveOtherComble3)
        {
            pass = false;
        }

        if (pass)
        {
            applySkill(null);
        }
    }

    /// <summary>
    /// The direct branch needs a non-null target carrying GameActorRef and GameActorData. check
    /// passes null, but its only mode queues the skill instead of shooting.
    /// </summary>
    public void applySkill(GameObject shootTarget)
    {
        if (Random.Range(0, 1f) < _paraChance)
        {
            SkillInfo skillInfo = new SkillInfo(gameMonster.bean, 3, 0);
            if (_isDirectly)
            {
                DamageInfo damageInfo = GameFormula.getDamage(gameMonster.go, shootTarget, skillInfo);
                gameMonster.shootBullet(skillInfo.getConfigSkill(), gameMonster.go.GetComponent<GameActorRef>().center,
                    shootTarget.GetComponent<GameActorRef>().center, shootTarget.GetComponent<GameActorData>().gameMonster, damageInfo, 0f, 0f);
            }
            else
            {
                if (_isReplace)
                {
                    // Requires a non-empty skill list; the newly built skill takes the place of
                    // the last queued one.
                    gameMonster.skillList.RemoveAt(gameMonster.skillList.Count - 1);
                }
                gameMonster.skillList.Add(skillInfo);
                gameMonster.tryToNextSkill();
            }
            // Runs only after a successful roll, so a failed roll keeps both the counters and the
            // PASSIVE_O_COMBLE3 buff.
            clear();
        }
    }

    void clear()
    {
        gameMonster.buffController.removeConfictBuff(BuffItem.BUFF_TYPE.PASSIVE_O_COMBLE3);
        skillBlockCount = 0;
        normalAttackCount = 0;
    }

}

/*
 * Refers to a skill either by slot in a BeanMonster's skill list or by ID in the global spell
 * config map. Its config and damage rate are resolved from whichever of the two is set.
 */
using UnityEngine;

public class SkillInfo
{
    public int skillPoint;

    private BeanMonster beanMonster;
    private int slot = -1;
    private int skillID = -1;

    public SkillInfo()
    {
        Reset();
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="skillIdorSlot">skill id or slot</param>
    public SkillInfo(BeanMonster beanMonster, int skillIdorSlot, int comboCount)
    {
        this.skillPoint = comboCount;
        this.beanMonster = beanMonster;

        // Values below 100 are taken as slots and 100 or more as skill IDs. For example, 3 reads
        // skillList[3] and 1005 looks up configSpellMap[1005].
        if (skillIdorSlot < 100)
            this.slot = skillIdorSlot;
        else
            this.skillID = skillIdorSlot;
    }

    public ConfigSkill getConfigSkill()
    {
        // A set slot takes priority; the ID lookup is used only when slot is still -1.
        if (this.slot != -1)
        {
            return this.beanMonster.skillList[this.slot].configSkill;
        }
        else
        {
            if (!GamePropertyPool.inst.beanData.configSpellMap.ContainsKey(this.skillID))
                Debug.Log(1);
            return GamePropertyPool.inst.beanData.configSpellMap[this.skillID];
        }
    }

    public float getSkillDmgRate()
    {
        if (this.slot != -1)
        {
            // Slot-based skills take the rate from the monster's skill entry rather than from the
            // config.
            return this.beanMonster.skillList[this.slot].skillDmgRate;
        }
        else
        {
            return this.getConfigSkill().dmgRate;
        }
    }
    public int getSlot() {
        return slot;
    }

    public SkillInfo clone()
    {
        SkillInfo skillinfo = new SkillInfo();
        skillinfo.skillPoint = this.skillPoint;
        // The copy shares the same BeanMonster reference.
        skillinfo.beanMonster = this.beanMonster;
        skillinfo.slot = this.slot;
        skillinfo.skillID = this.skillID;
        return skillinfo;
    }

    public void Reset()
    {
        // Afterwards neither slot nor skillID is set.
        skillPoint = 0;
        beanMonster = null;
        slot = -1;
        skillID = -1;
    }
}

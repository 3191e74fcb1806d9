/*
 * Chooses the skills a boss monster returns, based on battleStatus.dungeonBean. getHpTriggerSkill
 * returns a one-time skill as hp falls past each of three thresholds, and roundHP tracks how many
 * have fired. getNextSpecialSkill returns the next step of a repeating sequence picked by
 * dungeonId, using round as the position. Each sequence routine sets round to -1 at its last step,
 * so the increment afterwards restarts the sequence at 0. With no dungeonBean, getHpTriggerSkill
 * returns an empty list and getNextSpecialSkill returns the default list.
 */
using UnityEngine;
using System.Collections.Generic;
public class BossSkill
{
    private GameMonster gameMonster;
    /// <summary>
    /// Position in the dungeon sequence; only getNextSpecialSkill and the routines it calls change
    /// it.
    /// </summary>
    private int round = 0;
    /// <summary>
    /// Count of hp thresholds already fired, from 0 to 3.
    /// </summary>
    private int roundHP = 0;
    public BossSkill(GameMonster gameMonster)
    {
        this.gameMonster = gameMonster;
    }
    public List<SkillInfo> getHpTriggerSkill() {
        List<SkillInfo> skillInfos = new List<SkillInfo>();
		ConfigDungeonLevel dungeonBean = GameData.getInst ().battleStatus.dungeonBean;
		if(dungeonBean != null)
        {
            // Multiplying by 1f avoids integer division: hp 450 of 1000 gives 0.45.
            float percent = gameMonster.hp * 1f / gameMonster.hpMax;
            // Thresholds fire in order and at most one per call. A drop from full hp to 20% yields
            // the 0.9 skill now and the 0.5 and 0.3 skills on the next two calls; once roundHP
            // reaches 3, the list stays empty.
            if (roundHP == 0 && percent <= 0.9f) {
                skillInfos.Add(new SkillInfo(gameMonster.bean, 5201, 0));
                roundHP ++;
            }
            else if (roundHP == 1 && percent <= 0.50f)
            {
                skillInfos.Add(new SkillInfo(gameMonster.bean, 5200, 0));
                roundHP++;
            }
            else if (roundHP == 2 && percent <= 0.30f)
            {
                skillInfos.Add(new SkillInfo(gameMonster.bean, 5200, 0));
                roundHP++;
            }
        }
        return skillInfos;
    }
    public List<SkillInfo> getNextSpecialSkill() {
        // The default list stands when dungeonBean is null or its dungeonId is outside 100 to 105;
        // round still increments in that case.
        List<SkillInfo> skillInfos = getDefaultBossSkillInfo();
		ConfigDungeonLevel dungeonBean = GameData.getInst ().battleStatus.dungeonBean;
		if(dungeonBean != null)
        {
            if (dungeonBean.dungeonId == 100)
            {
                skillInfos = getDungeonBossFire();
            }
            else if (dungeonBean.dungeonId == 101)
            {
                skillInfos = getDungeonBossWater();
            }
            else if (dungeonBean.dungeonId == 102)
            {
                skillInfos = getDungeonBossStone();
            }
            else if (dungeonBean.dungeonId == 103)
            {
                skillInfos = getDungeonBossLightning();
            }
            else if (dungeonBean.dungeonId == 104)
            {
                skillInfos = getDungeonBossGrass();
            }
            else if (dungeonBean.dungeonId == 105)
            {
                skillInfos = getDungeonBossJewel();
            }
        }

        // The increment happens after the routine runs, so the routine reads round as the current
        // step.
        round ++;
        return skillInfos;
    }
    private List<SkillInfo> getDefaultBossSkillInfo() {
        SkillInfo skillInfo = new SkillInfo(gameMonster.bean, 2, 0);
        List<SkillInfo> ret = new List<SkillInfo>();
        ret.Add(skillInfo);
        return ret;
    }
    /// <summary>
    /// Two-step cycle: round 0, then round 1, where round is set to -1 so the caller's increment
    /// returns it to 0.
    /// </summary>
    private List<SkillInfo> getDungeonBossWater(){
        List<SkillInfo> ret = new List<SkillInfo>();
        if (round == 0)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 5201, 0));
        }
        else if (round == 1)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        if (round >= 1)
        {
            round = -1;
        }
        return ret;
    }
    /// <summary>
    /// Same two-step shape as the water routine.
    /// </summary>
    private List<SkillInfo> getDungeonBossFire()
    {
        List<SkillInfo> ret = new List<SkillInfo>();
        if (round == 0)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 5202, 0));
        }
        else if (round == 1)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        if(round >= 1)
        {
            round = -1;
        }
        return ret;
    }
    private List<SkillInfo> getDungeonBossStone()
    {
        List<SkillInfo> ret = new List<SkillInfo>();
        if (round == 0)
        {
            // The first step returns three entries at once, in list order.
            ret.Add(new SkillInfo(gameMonster.bean, 3, 0));
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
            ret.Add(new SkillInfo(gameMonster.bean, 3, 0));
        }
        else if(round == 1){
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        if(round >= 1)
        {
            round = -1;
        }
        return ret;
    }
    /// <summary>
    /// Three-step cycle ending at round 2; the last step returns three entries.
    /// </summary>
    private List<SkillInfo> getDungeonBossGrass()
    {
        List<SkillInfo> ret = new List<SkillInfo>();
        if (round == 0)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        else if (round == 1)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 3, 0));
        }
        else if (round == 2)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 3, 3));
            ret.Add(new SkillInfo(gameMonster.bean, 3, 3));
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        if (round >= 2)
        {
            round = -1;
        }
        return ret;
    }
    /// <summary>
    /// Same three-step shape as the grass routine, with different arguments.
    /// </summary>
    private List<SkillInfo> getDungeonBossLightning()
    {
        List<SkillInfo> ret = new List<SkillInfo>();
        if (round == 0)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        else if (round == 1)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 5204, 0));
        }
        else if (round == 2)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 1, 3));
            ret.Add(new SkillInfo(gameMonster.bean, 1, 3));
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        if (round >= 2)
        {
            round = -1;
        }
        return ret;
    }
    /// <summary>
    /// Two-step cycle whose second step returns two entries.
    /// </summary>
    private List<SkillInfo> getDungeonBossJewel()
    {
        List<SkillInfo> ret = new List<SkillInfo>();
        if (round == 0)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        else if (round == 1)
        {
            ret.Add(new SkillInfo(gameMonster.bean, 5203, 0));
            ret.Add(new SkillInfo(gameMonster.bean, 2, 0));
        }
        if (round >= 1)
        {
            round = -1;
        }
        return ret;
    }
}

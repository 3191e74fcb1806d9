/*
 * Collects per-monster stats and per-slot block counts during a battle, then scores them against
 * fixed limits. Callers add monsters with holdMonster and values with the record methods, call
 * recordFinalHP at the end to read each held monster's hp, and then call cheaterCheck, which
 * counts only in PVP; traceLog prints every list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleValidate
{
    /// <summary>
    /// The per-monster lists are filled in call order, so entry i in each refers to the same
    /// monster only if every monster is recorded in the same order.
    /// </summary>
    public List<GameMonster> listGameMonsters = new List<GameMonster>();

    public List<int> listHPMax = new List<int>();
    public List<int> listHP = new List<int>();
    public List<int> listAtk = new List<int>();
    public List<int> listLevel = new List<int>();
    public List<int> listTypeID = new List<int>();

    /// <summary>
    /// Three fixed slots; the record methods add into index 0 to 2, and any other index throws.
    /// </summary>
    public List<int> listBlockCount = new List<int>() {0,0,0};
    public List<int> listSpecialCount = new List<int>() {0,0,0};

    /// <summary>
    /// Three counters: HP over 20000, attack over 2000, and block slots at 2 or fewer.
    /// </summary>
    public List<int> cheatValue = new List<int>() {0,0,0};

    public BattleValidate()
    {

    }

    public void holdMonster(GameMonster gameMonster)
    {
        listGameMonsters.Add(gameMonster);
    }

    public void traceLog()
    {
        traceList("listHPMax", listHPMax);
        traceList("listHP", listHP);
        traceList("listAtk", listAtk);
        traceList("listTypeID", listTypeID);
        traceList("listLevel", listLevel);
        traceList("listBlockCount", listBlockCount);
        traceList("listSpecialCount", listSpecialCount);
        traceList("cheatValue", cheatValue); 
    }

    void traceList(String key, List<int> list)
    {
        string str = key;
        for (int i = 0; i < list.Count; i++)
        {
            str += " " + list[i];
        }
        Debug.Log(str);
    }

    public void recordHPMax(int hpMax)
    {
        listHPMax.Add(hpMax);
    }

    public void recordAtk(int atk)
    {
        listAtk.Add(atk);
    }

    public void recordLevel(int level)
    {
        listLevel.Add(level);
    }

    public void recordTypeID(int typeID)
    {
        listTypeID.Add(typeID);
    }

    public void recordBlockCount(int index, int count)
    {
        listBlockCount[index] += count;
    }

    public void recordSpecialCount(int index, int count) 
    {
        listSpecialCount[index] += count;
    }

    /// <summary>
    /// Appends the hp each held monster has now; a second call appends a second set.
    /// </summary>
    public void recordFinalHP()
    {
        for (int i = 0; i < listGameMonsters.Count; i++)
        {
            listHP.Add(listGameMonsters[i].hp);
        }
    }

    /// <summary>
    /// Counters are never reset, so repeated calls add up; e.g. block counts 1, 5 and 2 add 2 to
    /// cheatValue[2].
    /// </summary>
    public void cheaterCheck()
    {
        if (GameCore.inst.isPvp())
        {
            // HP大于20000就有嫌疑啦 
            for (int i = 0; i < listHP.Count; i++)
            {
                if(listHP[i]>20000)
                {
                    cheatValue[0]++;
                }
            }
            // 攻大于2000也有嫌疑           
            for (int i = 0; i < listAtk.Count; i++)
            {
                if(listAtk[i]>2000)
                {
                    cheatValue[1]++;
                }
            }
            // 走了2步就结束更有嫌疑的         
            for (int i = 0; i < listBlockCount.Count; i++)
            {
                if (listBlockCount[i] <= 2)
                {
                    cheatValue[2]++;
                }
            }
        }
    }
}

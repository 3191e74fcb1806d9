/*
 * Groups the quests of one tier and records which of them are finished, giving progress, the
 * unfinished count and completion; tiers numbered 4 and up count as daily.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;

public class ConfigQuestTiler
{
    public int tier;
    private const int DAILY_TIER_START = 4;

    public bool isDaily
    {
        get {
            return tier >= DAILY_TIER_START;
        }
    }
    public List<PropertyItemBean> rewardList;
    public List<int> questIdList = new List<int>();
    public List<int> questIdFinishedList = new List<int>();

    public void addQuest(int id)
    {
        questIdList.Add(id);
    }

    public void addQuestFinished(int id)
    {
        // Ignores ids that were never added and ids already recorded, so the finished list stays a
        // unique subset of questIdList and the unfinished count cannot drop below zero.
        if(questIdList.IndexOf(id) >= 0 &&  questIdFinishedList.IndexOf(id) < 0)
        {
            questIdFinishedList.Add(id);
        }
    }

    public float getProgress()
    {
        // With no quests added this is 0f / 0, which yields NaN rather than throwing.
        return (float)questIdFinishedList.Count / questIdList.Count;
    }

    public int getUnFinishedCount()
    {
        return questIdList.Count - questIdFinishedList.Count;
    }

    public bool isFinished()
    {
        return getUnFinishedCount() == 0;
    }
}

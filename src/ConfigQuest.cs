/*
 * Achievement config extended with a quest's tier and a prerequisite quest id, which
 * BeanQuest.canStart requires to be rewarded first; tierId and isDaily read through to the tier
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;

public class ConfigQuest : ConfigAchievement
{
    public ConfigQuest(ConfigQuestTiler tier, int id, int conditionId, int conditionQuestId, string targetId, int count, List<PropertyItemBean> reward)
    :base(id, 0, conditionId, targetId, count, reward)
    {
        tierConfig = tier;
        this.conditionQuestId = conditionQuestId;
    }

    public ConfigQuestTiler tierConfig { get; private set; }
    public int tierId
    {
        get { return tierConfig.tier; }
    }
    public bool isDaily
    {
        get { return tierConfig.isDaily; }
    }
    public int conditionQuestId { get; private set; }
}

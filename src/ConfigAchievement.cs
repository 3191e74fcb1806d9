/*
 * Holds one achievement definition, made up of its id, group, condition code, parsed target
 * numbers, required count and rewards, and builds its localized description. The constructor
 * parses the comma-separated target text once. getDesc then picks a text key from the condition
 * code and fills it from those targets. shouldWaitCallback inspects the reward ids.
 */
using System.Collections.Generic;
using PB;

public class ConfigAchievement
{
	public ConfigAchievement(int id, int groupId, int conditionId, string targetId, int count, List<PropertyItemBean> rewards)
	{
		this.id = id;
		this.groupId = groupId;
		this.conditionId = conditionId;
		this.count = count;
		this.rewards = rewards;

		this.targetId = new List<int>();
		// Each comma-separated piece becomes one entry, and an empty piece becomes 0, so "3,,7"
		// gives [3, 0, 7]. A non-numeric piece makes int.Parse throw.
		string[] t = targetId.Split(",".ToCharArray());
		for(int i = 0 ; i < t.Length ; i++)
		{
			if(string.IsNullOrEmpty(t[i])){
				this.targetId.Add(0);
			}else{
				this.targetId.Add(int.Parse(t[i]));
			}
		}
	}


	public int id { get; private set; }
	public int groupId { get; private set; }

	public int conditionId { get; private set; }

	public List<int> targetId{ get; private set; }
	public int count { get; private set; }

	public List<PropertyItemBean> rewards { get; private set; }
	/// <summary>
	/// Returns only the first reward; an empty rewards list makes the indexer throw.
	/// </summary>
	public PropertyItemBean reward
	{
		get
		{
			return this.rewards[0];
		}
	}

    /// <summary>
    /// Scans every reward and returns true at the first id outside 1, 2, 18 and 19; an empty list
    /// returns false.
    /// </summary>
    public bool shouldWaitCallback()
    {
        for(int i = 0 ; i < rewards.Count ; ++i)
        {
            if(rewards[i].id != 1 && rewards[i].id != 2 && rewards[i].id != 19 && rewards[i].id != 18)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true whatever the data.
    /// </summary>
    public bool isSaveOnServer()
    {
        return true;
    }

	#region CONDITION
	public const int CONDITION_KillMonstersInCampaignMode = 100;
	public const int CONDITION_KillBossMonstersInCampaignMode = 101;

    public const int CONDITION_CollectGold = 102;
	public const int CONDITION_FightInCampaign = 103;
	public const int CONDITION_FightInDungeon = 104;
	public const int CONDITION_FightInExpedition = 105;
	public const int CONDITION_FightInArena = 106;
	public const int CONDITION_BuyAMonsterInShop = 107;
	public const int CONDITION_BuyAJewelInShop = 108;
    public const int CONDITION_PurchaseGems = 109;
    public const int CONDITION_FightInTower = 110;
	public const int CONDITION_FeedAMonster = 111;
	public const int CONDITION_PowerUpAMonster = 112;
	public const int CONDITION_SwapAMonsterPosition = 113;
	public const int CONDITION_GetAJewel = 114;
	public const int CONDITION_EquipJewels = 115;
	public const int CONDITION_PowerUpAJewel = 116;
	public const int CONDITION_RankUpAJewel = 117;
    public const int CONDITION_GetAXStarMonster = 1000;
	public const int CONDITION_PowerUpAxSMonsterToMax = 1010;
	public const int CONDITION_ReachMaxLevelWithAXStarMonster = 1020;
	public const int CONDITION_FuseToGetAXStarMonster = 1030;
	public const int CONDITION_RankUpAXStarMonster = 1040;
	public const int CONDITION_ClearCampaignStage = 1000000;
	public const int CONDITION_GrowAFruitOnXTree = 1100000;

	public string getDesc()
	{
		if(this.conditionId == CONDITION_ClearCampaignStage)
		{
			// The first target is passed to BeanGameProperty.getMap and getMission, and the two
			// results are joined with a hyphen as the text argument.
			return LangManager.inst.getText("NORMAL_QUEST_DESC_" + conditionId, 
			                        (BeanGameProperty.getMap(this.targetId[0]) + "-" + BeanGameProperty.getMission(this.targetId[0])));
		}
		else if(this.conditionId == CONDITION_ReachMaxLevelWithAXStarMonster
		        || this.conditionId == CONDITION_GetAXStarMonster
		        || this.conditionId == CONDITION_FuseToGetAXStarMonster
		        || this.conditionId == CONDITION_PowerUpAxSMonsterToMax
		        || this.conditionId == CONDITION_RankUpAXStarMonster
		        )
		{
			// With several targets only the first and last are used, so [3, 4, 5] gives "3-5".
			if(this.targetId.Count > 1){
				return LangManager.inst.getText("NORMAL_QUEST_DESC_" + conditionId, 
					                               (this.targetId[0] + "-" + this.targetId[this.targetId.Count - 1]));
			}else{
				return LangManager.inst.getText("NORMAL_QUEST_DESC_" + this.conditionId, this.targetId[0].ToString());
			}
		}
		else if(this.conditionId == CONDITION_GrowAFruitOnXTree)
		{
			// Targets are appended with no separator and no argument is passed, so condition
			// 1100000 with [2, 5] uses key "NORMAL_QUEST_DESC_1100000_25".
			string str = this.conditionId + "_";
			for(int i = 0 ; i < this.targetId.Count ; i++){
				str += this.targetId[i];
			}
			return LangManager.inst.getText("NORMAL_QUEST_DESC_" + str);
		}
		else
		{
			// Every other condition uses the key alone, so neither targets nor count reach the
			// text.
			return LangManager.inst.getText("NORMAL_QUEST_DESC_" + conditionId);
		}
	}
	#endregion
}

/*
 * Fills one PVP reward row: a medal icon, label and title text keyed by the tier number, and the
 * icon and count of the first reward in the list. setTierFirstReward shows a tier's first-time
 * reward list. setTier shows either the position reward for order 1 or a tier level's weekly
 * reward, adding a Roman numeral when the tier has more than one level.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using System.Collections.Generic;
using DG.Tweening;

public class ComPVPRewardItem : ComponentBase
{
    public Image iconImg;

    public Image rewardIcon;
    public Text rewardCountTxt;
    public Text titleTxt;
    public Text labelTxt;
    public Text tierLevelTxt;

    void Awake()
    {
    }

    void Start()
    {
    }

    public void setTierFirstReward(int tier) {
        List<ConfigPVPTier> tierConfigs = GamePropertyPool.inst.beanData.configPVP.tierList;
        // Tiers are indexed from the end of tierList; with 5 entries, tier 2 reads index 4, the
        // last entry, and tier 3 reads index 3.
        ConfigPVPTier tierConfig = tierConfigs[tierConfigs.Count - tier + 1];
        List<PropertyItemBean> rewards = tierConfig.firstRewardList;

        labelTxt.text = LangManager.inst.getText("PVP_FIRST_REWARD_LABEL_" + (tier));
        // Medal icons are numbered from 0, so tier 2 uses icon_medal_1.
        IconMgr.setIconInImage(iconImg, "icon_medal_" + (tier - 1));
        titleTxt.text = LangManager.inst.getText("PVP_REWARD_SCORE_" + (tier));
        IconMgr.setIconInImage(rewardIcon, rewards[0].id);
        rewardCountTxt.text = (rewards[0].count).ToString();
        tierLevelTxt.text = string.Empty;
    }

    public void setTier(int order, int level) {
        tierLevelTxt.text = string.Empty;
        List<PropertyItemBean> rewards;
        if (order == 1) {
            // Order 1 takes its reward from getPosionReward, not from tierList.
            rewards = GamePropertyPool.inst.beanData.configPVP.getPosionReward(order);
            labelTxt.text = LangManager.inst.getText("PVP_REWARD_LABEL_" + (order));
        } else {
            List<ConfigPVPTier> tierConfigs = GamePropertyPool.inst.beanData.configPVP.tierList;
            ConfigPVPTier tierConfig = tierConfigs[tierConfigs.Count - order + 1];
            rewards = tierConfig.levelList[level].weekRewardList;
            labelTxt.text = LangManager.inst.getText("PVP_REWARD_LABEL_" + order + "_" + level);
            // The numeral appears only when the tier has several levels: level 0 shows I, 1 shows
            // II, 2 shows III, and any other level shows nothing.
            if (tierConfig.levelList.Count > 1) {
                switch(level) {
                    case 0:
                        tierLevelTxt.text = "I";
                        break;
                    case 1:
                        tierLevelTxt.text = "II";
                        break;
                    case 2:
                        tierLevelTxt.text = "III";
                        break;
                    default:
                        tierLevelTxt.text = "";
                        break;
                }
            }
        }
        IconMgr.setIconInImage(iconImg, "icon_medal_" + (order - 1));
        titleTxt.text = LangManager.inst.getText("PVP_REWARD_SCORE_" + (order));
        // Only the first reward is shown; an empty list makes rewards[0] throw.
        IconMgr.setIconInImage(rewardIcon, rewards[0].id);
        rewardCountTxt.text = (rewards[0].count).ToString();
    }

    void Update()
    {
    }

    void OnGUI()
    {
    }


    protected void OnDestroy()
    {
    }

    protected void OnButtonClick(GameObject go)
    {
    }

}

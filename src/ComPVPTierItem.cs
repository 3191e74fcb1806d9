/*
 * Shows one PVP tier: its medal icon and localized name by order, plus a localized score text for
 * order 1; any other order shows the tier's minimum score from tierList followed by "+", for
 * example "1500+".
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using System.Collections.Generic;
using DG.Tweening;

public class ComPVPTierItem : ComponentBase
{
    public Image iconImg;
    public Image bgImg;
    public Text nameTxt;
    public Text scoreTxt;

    void Awake()
    {
    }

    void Start()
    {
    }

    public void setTier(int order) {
        IconMgr.setIconInImage(iconImg, "icon_medal_" + (order - 1));
        nameTxt.text = LangManager.inst.getText("PVP_TIER_NAME_" + (order));
        if (order == 1) {
            scoreTxt.text = LangManager.inst.getText("PVP_TIER_SCORE_" + (order));
        } else {
            List<ConfigPVPTier> tierConfigs = GamePropertyPool.inst.beanData.configPVP.tierList;
            // Indexed from the end of tierList as in ComPVPRewardItem; order 2 reads the last
            // entry.
            ConfigPVPTier tierConfig = tierConfigs[tierConfigs.Count - order + 1];
            scoreTxt.text = (tierConfig.minScroe).ToString() + "+";
        }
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

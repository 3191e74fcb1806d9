/*
 * Fills a reward preview box for one mission tier with one reward item per entry in that tier's
 * reward list, a title, and an icon chosen by tier index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComMissionHelpRewardBox : ComponentBase
{
    public Image iconImg;
    public Text titleTxt;
    public Transform rewardsContainer;

    void Start()
    {

    }
    void Update()
    {
    }
    void OnGUI()
    {
    }

    public void setBoxItems(int order)
    {
        // order indexes configQuestTierList directly and also picks the icon, so 2 gives
        // icon_box2. Items are added without clearing the container.
        ConfigQuestTiler tier = GamePropertyPool.inst.beanData.configQuestTierList[order];
        for (int i = 0; i < tier.rewardList.Count; i++)
        {
            ComMissionHelpRewardItem item = ViewMgr.addComponentToContainer<ComMissionHelpRewardItem>(rewardsContainer);
            item.setItem(tier.rewardList[i]);
        }
        titleTxt.text = LangManager.inst.getText("MISSION_HELP_REWARD_BOX_TITLE");
        IconMgr.setIconInImage(iconImg, "icon_box" + order);
    }
}

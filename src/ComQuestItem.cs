/*
 * Shows a single row for either a daily quest or an achievement. setQuest and setAchievement each
 * clear the other reference, so only one drives the row at a time. Update calls updateProgress
 * every frame, which switches the row between three states: a progress bar, an enabled collect
 * button, or a disabled rewarded button. A successful claim adds the rewards to the user, plays
 * the fly animation from the button and refreshes the quest view's hint. For an achievement it
 * then moves on to the next unrewarded step of the same group.
 */
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;
using PB;

public class ComQuestItem : ComponentBase
{
    public Text targetTxt;
    public Text descTxt;
    public Slider progressBar;
    public Text progressTxt;
    public Image rewardIconImg;
    public Text rewardCountTxt;
    public Button collectBtn;

    private BeanQuest _quest = null;
    private BeanAchievement _achievement = null;

    /// <summary>
    /// The button is hidden before the claim request. The next updateProgress call, from Update or
    /// from the success handler, sets its visibility again from the quest state.
    /// </summary>
    private void onClick(GameObject go)
    {
        if (go == collectBtn.gameObject)
        {
            collectBtn.gameObject.SetActive(false);
            if (_quest != null && _quest.isFinished())
            {
                _quest.claimReward(onCliamSuccess);
            }
            if (_achievement != null && _achievement.isFinished())
            {
                _achievement.claimReward(onCliamSuccess);
            }
        }
    }

    private void onCliamSuccess(System.Collections.Generic.List<BeanReward> rewards)
    {
        GameUser.inst.addReward(rewards, ItemPurpose.QUEST);
        ComShopItem.tempRewardAnim(rewards, collectBtn.gameObject);
        // Marks that setAchievement already loaded the next step and called updateProgress, so it
        // must not be called a second time.
        bool continueShow = false;
        if (_achievement != null)
        {
            // Walks the achievement's group in list order and shows the first step that is not
            // rewarded. If every step is rewarded, the row stays on the claimed achievement and
            // updateProgress shows it as rewarded.
            var list = GameUser.inst.modelQuest.achievementGroup[_achievement.config.groupId];
            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].isRewarded())
                {
                    setAchievement(list[i]);
                    continueShow = true;
                    break;
                }
            }
        }
        if (continueShow == false)
        {
            updateProgress();
        }
        ViewMgr.Get<UINormalQuest>().flushHint();
    }

    /// <summary>
    /// Until setQuest or setAchievement runs, the row shows only a disabled button and hides its
    /// progress widgets.
    /// </summary>
    void Start()
    {
        EventTriggerListener.Get(collectBtn.gameObject).onClick = onClick;
        ViewMgr.setButtonEnabled(collectBtn, false);
        ViewMgr.setButtonLabel(collectBtn, LangManager.inst.getText("QUEST_ON_GOING_BTN_LABEL"));
        progressTxt.gameObject.SetActive(false);
        progressBar.gameObject.SetActive(false);
    }

    public void setQuest(BeanQuest quest)
    {
        _quest = quest;
        _achievement = null;
        targetTxt.text = LangManager.inst.getText("QUEST_TITLE_" + _quest.config.id);
        descTxt.text = _quest.config.getDesc();
        IconMgr.setIconInImage(rewardIconImg, _quest.config.reward.id, false);
        rewardCountTxt.text = _quest.config.reward.count.ToString();
        progressTxt.text = _quest.currentCount + "/" + _quest.totalCount;
        // The bar's maximum comes from config.count, while the text uses totalCount.
        progressBar.maxValue = _quest.config.count;
        progressBar.minValue = 0;

        updateProgress();
    }

    public void setAchievement(BeanAchievement achievement)
    {
        _achievement = achievement;
        _quest = null;
        targetTxt.text = LangManager.inst.getText("ACHIEVEMENT_TITLE_" + _achievement.config.groupId);
        descTxt.text = _achievement.config.getDesc();
        IconMgr.setIconInImage(rewardIconImg, _achievement.config.reward.id, false);
        rewardCountTxt.text = _achievement.config.reward.count.ToString();
        progressTxt.text = _achievement.currentCount + "/" + _achievement.totalCount;
        progressBar.maxValue = _achievement.config.count;
        progressBar.minValue = 0;

        updateProgress();
    }

    /// <summary>
    /// Rewarded wins over finished, and finished wins over in-progress. A finished but unclaimed
    /// entry enables the button, which is labelled with the QUEST_ON_GOING_BTN_LABEL text. In
    /// progress, 3 of 5 shows "3/5" and the bar at 3 out of a maximum of 5. With neither a quest
    /// nor an achievement set, nothing changes.
    /// </summary>
    private void updateProgress()
    {
        if (_quest != null)
        {
            if (_quest.isRewarded())
            {
                progressTxt.gameObject.SetActive(false);
                progressBar.gameObject.SetActive(false);
                collectBtn.gameObject.SetActive(true);
                ViewMgr.setButtonEnabled(collectBtn, false);
                ViewMgr.setButtonLabel(collectBtn, LangManager.inst.getText("QUEST_REWARDED_BTN_LABEL"));
            }
            else if (_quest.isFinished())
            {
                progressTxt.gameObject.SetActive(false);
                progressBar.gameObject.SetActive(false);
                collectBtn.gameObject.SetActive(true);
                ViewMgr.setButtonEnabled(collectBtn, true);
                ViewMgr.setButtonLabel(collectBtn, LangManager.inst.getText("QUEST_ON_GOING_BTN_LABEL"));
            }
            else
            {
                progressTxt.gameObject.SetActive(true);
                progressBar.gameObject.SetActive(true);
                collectBtn.gameObject.SetActive(false);
                progressTxt.text = _quest.currentCount + "/" + _quest.totalCount;
                progressBar.value = _quest.currentCount;
            }
        }
        else if (_achievement != null)
        {
            if (_achievement.isRewarded())
            {
                progressTxt.gameObject.SetActive(false);
                progressBar.gameObject.SetActive(false);
                collectBtn.gameObject.SetActive(true);
                ViewMgr.setButtonEnabled(collectBtn, false);
                ViewMgr.setButtonLabel(collectBtn, LangManager.inst.getText("QUEST_REWARDED_BTN_LABEL"));
            }
            else if (_achievement.isFinished())
            {
                progressTxt.gameObject.SetActive(false);
                progressBar.gameObject.SetActive(false);
                collectBtn.gameObject.SetActive(true);
                ViewMgr.setButtonEnabled(collectBtn, true);
                ViewMgr.setButtonLabel(collectBtn, LangManager.inst.getText("QUEST_ON_GOING_BTN_LABEL"));
            }
            else
            {
                progressTxt.gameObject.SetActive(true);
                progressBar.gameObject.SetActive(true);
                collectBtn.gameObject.SetActive(false);
                // For achievements the text's denominator is config.count rather than totalCount.
                progressTxt.text = _achievement.currentCount + "/" + _achievement.config.count;
                progressBar.value = _achievement.currentCount;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polling every frame lets count changes made elsewhere show up without an explicit
        // refresh call.
        updateProgress();
    }

    void OnGUI()
    {
    }
}

/*
 * One farm plot card. setItem fills it from a tree config, and Update redraws it every frame from
 * the farm model's current appointment. An appointment id of 0 means none is running, so any
 * unlocked card may start one. When the id matches this card, the countdown, the skip cost and the
 * finish or collect button appear; when another card's id runs, the start button is disabled.
 * Button clicks start or end the appointment through the farm model, and onFinish animates and
 * grants both the server's rewards and the item's fixed rewards.
 */
using System.Collections.Generic;
using PB;
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;


public class ComFarmItem : ComponentBase
{

    public Text nameTxt;
    public Image itemImg;
    public Image lockIcon;
    public Button startBtn;
    public Button finishBtn;
    public Button collectBtn;
    public Text countdownTxt;
    public Text durationTxt;
    public Text rewardLabelTxt;
    public Image bgImg;
    public Transform countdownContainer;//倒计时
    public GameObject effectNormal;//播种或采摘中闪烁的光圈
    public GameObject effectCollect;
    public Text costNumTxt;
    public Image costIcon;
    public Transform startContainer;
    public Transform finishContainer;
    public Transform rewardsContainer;//奖励列表
    public Transform rewardsRect;//奖励列表区域，锁定时隐藏

    /// <summary>
    /// Set through isLock in setItem; Update reads it to decide whether the start button is enabled
    /// when no appointment runs.
    /// </summary>
    bool _isLock;
    ConfigTree _item;


    void Start()
    {

        EventTriggerListener.Get(startBtn.gameObject).onClick = onClick;
        EventTriggerListener.Get(finishBtn.gameObject).onClick = onClick;
        EventTriggerListener.Get(collectBtn.gameObject).onClick = onClick;

    }


    void onClick(GameObject go)
    {

        GameUser user = GameUser.inst;
        if (go == startBtn.gameObject)
        {
            // Starting is ignored while any appointment runs, whether on this card or on another.
            if (user.modelFarm.currentAppointment == 0)
            {
                user.modelFarm.startAppointment(_item.id);
                GameEventListener.inst.dispatchEvent(123, null);// 教程
            }
        }
        else if (go == finishBtn.gameObject)
        {
            int cost = user.modelFarm.getSkipCost();

            // Finishing applies only to the card whose id is the running appointment.
            if (user.modelFarm.currentAppointment == _item.id)
            {
                // With zero seconds left, the appointment ends without skipping. Otherwise the
                // player needs at least getSkipCost of item 19: with less, a panel offers the shop
                // or cancel; with enough, it ends with skip set.
                if (user.modelFarm.getCurrentLeftSec() == 0) //采集
                {
                    ViewMgr.showLoading();
                    user.modelFarm.endAppointment(false, onFinish);

                    GameEventListener.inst.dispatchEvent(124, null);// 教程
                }
                else if (user.property.getCount(19) < user.modelFarm.getSkipCost()) //在耕种中,钻石不足
                {
                    UIInfoPanel.show(LangManager.inst.getText("NO_GEMS_TITLE"), LangManager.inst.getText("NO_GEMS_DESC"),
                        LangManager.inst.getText("BTN_GO_TO_SHOP"), gotoShop, false, null,
                       LangManager.inst.getText("BTN_CANCEL"));
                }
                else
                {
                    // 在耕种中,钻石足够跳过
                    ViewMgr.showLoading();
                    // true ends the appointment early by paying the skip cost; onFinish runs on
                    // the reply and hides the loading view shown just before.
                    user.modelFarm.endAppointment(true, onFinish);

                    GameEventListener.inst.dispatchEvent(124, null);// 教程
                }
            }
        }
        else if (go == collectBtn.gameObject)
        {
            // Collect ends without skipping; Update shows this button only once the countdown has
            // reached zero.
            ViewMgr.showLoading();
            user.modelFarm.endAppointment(false, onFinish);
        }

    }

    private void gotoShop()
    {
        // Opens the shop on the tab that sells gems.
        UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)ItemID.GEM);
        ViewMgr.Open<UINormalShop>(null, true);
    }

    void onFinish(RpcSuccessParam response)
    {
        ViewMgr.hideLoading();

        // The response carries the server's rewards, and the item's fixedReward list is granted on
        // top. Both lists animate from the finish button before being added to the user under the
        // FARM purpose.
        ResponseRewardList msg = response.getBean<ResponseRewardList>();
        ComShopItem.tempRewardAnim(msg.rewards, finishBtn.gameObject);

        ComShopItem.tempRewardAnim(_item.fixedReward, finishBtn.gameObject);

        GameUser.inst.addReward(msg.rewards, ItemPurpose.FARM);
        GameUser.inst.addReward(_item.fixedReward, ItemPurpose.FARM);
    }

    public void setItem(ConfigTree item)
    {
        _item = item;

        IconMgr.setIconInImage(itemImg, _item.id, false, true);
        nameTxt.text = LangManager.inst.getText("ITEM_NAME_" + _item.id);
        // minutes / 60 is integer division, so 90 minutes shows 1 hour.
        startBtn.gameObject.GetComponentInChildren<Text>().text = LangManager.inst.getText("FARM_HOURS_TO_HARVEST", _item.minutes / 60);

        //reward列表
        for (var i = 0; i < rewardsContainer.childCount; i++)
        {
            // Old reward rows are removed first. Destroy takes effect at the end of the frame, so
            // childCount stays steady while this loop runs.
            GameObject.Destroy(rewardsContainer.GetChild(i).gameObject);
        }
        // This is set after the name text so that a locked card replaces the item name with its
        // unlock label.
        isLock = !_item.isUnlocked();
        List<PropertyItemBean> fixedRewards = _item.fixedReward;
        for (var i = 0; i < fixedRewards.Count; i++)
        {
            var rewardTxtGO = AllPrefabs.inst.instantiateGameObject("ComFarmRewardTxt");
            rewardTxtGO.transform.SetParent(rewardsContainer, false);
            rewardTxtGO.GetComponentInChildren<Text>().text = fixedRewards[i].count.ToString();
            IconMgr.setIconInImage(rewardTxtGO.GetComponentInChildren<Image>(), fixedRewards[i].id);
        }
        // Random rewards use the same row prefab as fixed ones; each row shows only a count and an
        // icon.
        List<PropertyItemRateBean> randomRewards = _item.randomReward;
        for (var i = 0; i < randomRewards.Count; i++)
        {
            var rewardTxtGO = AllPrefabs.inst.instantiateGameObject("ComFarmRewardTxt");
            rewardTxtGO.transform.SetParent(rewardsContainer, false);
            rewardTxtGO.GetComponentInChildren<Text>().text = randomRewards[i].count.ToString();
            IconMgr.setIconInImage(rewardTxtGO.GetComponentInChildren<Image>(), randomRewards[i].id);
        }

        // The duration uses the raw minutes, while the start button shows whole hours.
        durationTxt.text = LangManager.inst.getText("UI_NORMAL_FARM_DURATION", item.minutes);
        rewardLabelTxt.text = LangManager.inst.getText("UI_NORMAL_FARM_CHANCE_TO_GET_LABEL");

        ViewMgr.setButtonLabel(finishBtn, LangManager.inst.getText("UI_NORMAL_FARM_FINISH_BTN"));
        ViewMgr.setButtonLabel(collectBtn, LangManager.inst.getText("UI_NORMAL_FARM_COLLECT_BTN"));

        // 教程
        ComTutorialName.setName(startBtn.gameObject, "_ui_farm_start_" + _item.id, true);
        ComTutorialName.setName(finishBtn.gameObject, "_ui_farm_finish_" + _item.id, true);
    }

    public bool isLock
    {
        get
        {
            return _isLock;
        }
        set
        {
            _isLock = value;

            if (_isLock)
            {
                lockIcon.gameObject.SetActive(true);
                // The lock label is filled from unlockMapId.
                nameTxt.text = LangManager.inst.getText("UI_FARM_LOCK_AT_PLAYER_LEVEL", _item.unlockMapId);

                startContainer.gameObject.SetActive(true);
                finishContainer.gameObject.SetActive(false);
                // The start container stays visible with its button disabled; Update keeps that
                // button disabled while no appointment runs and the card is locked.
                ViewMgr.setButtonEnabled(startBtn, false);
                IconMgr.setIconInImage(bgImg, "bg_item_tree_lock", false, false);
            }
            else
            {
                lockIcon.gameObject.SetActive(false);
                startContainer.gameObject.SetActive(true);
                finishContainer.gameObject.SetActive(false);
                IconMgr.setIconInImage(bgImg, "bg_item_tree", false, false);

                ViewMgr.setButtonEnabled(startBtn, true);

            }

        }
    }

    void Update()
    {

        // This runs every frame, so the states set here override what setItem and the isLock
        // setter showed.
        int id = GameUser.inst.modelFarm.currentAppointment;
        if (id != 0)
        {
            if (id == _item.id)
            {
                finishContainer.gameObject.SetActive(true);
                startContainer.gameObject.SetActive(false);

                int leftSec = GameUser.inst.modelFarm.getCurrentLeftSec();

                countdownTxt.text = UtilDateTime.convertSToString(leftSec);
                IconMgr.setIconInImage(costIcon, (int)ItemID.GEM);
                costIcon.raycastTarget = false;
                costNumTxt.text = GameUser.inst.modelFarm.getSkipCost().ToString();

                // At zero seconds left, the skip cost and the finish button give way to the
                // collect button, the collect effect replaces the normal one, and the countdown is
                // hidden.
                if (leftSec == 0) //播种已完成，采摘中
                {
                    costIcon.gameObject.SetActive(false);
                    costNumTxt.gameObject.SetActive(false);
                    finishBtn.gameObject.SetActive(false);
                    collectBtn.gameObject.SetActive(true);
                    effectCollect.SetActive(true);
                    effectNormal.SetActive(false);
                    countdownContainer.gameObject.SetActive(false);
                }
                else //播种中
                {
                    costIcon.gameObject.SetActive(true);
                    costNumTxt.gameObject.SetActive(true);
                    finishBtn.gameObject.SetActive(true);
                    collectBtn.gameObject.SetActive(false);
                    effectCollect.SetActive(false);
                    effectNormal.SetActive(true);
                    countdownContainer.gameObject.SetActive(true);
                }
            }
            else
            {
                // Another card holds the appointment, so this card shows a disabled start button
                // and puts the chance-to-get text in the countdown field.
                finishContainer.gameObject.SetActive(false);
                startContainer.gameObject.SetActive(true);
                ViewMgr.setButtonEnabled(startBtn, false);
                effectCollect.SetActive(false);
                effectNormal.SetActive(false);

                countdownTxt.text = LangManager.inst.getText("UI_NORMAL_FARM_CHANCE_TO_GET");

            }
        }
        else
        {
            finishContainer.gameObject.SetActive(false);
            startContainer.gameObject.SetActive(true);
            effectCollect.SetActive(false);
            effectNormal.SetActive(false);
            // With nothing running, the start button follows the lock state.
            ViewMgr.setButtonEnabled(startBtn, !isLock);
        }

    }

    void OnGUI()
    {

    }
}

/*
 * Runs the main menu. Start labels every button, routes all their clicks to one handler, tags
 * several for the tutorial, refreshes visibility and badges, and schedules a one-time automatic
 * opening of the mission panel. updateButtonState reads the current user model to show or hide
 * buttons and their pip or effect markers, and it can be called again whenever that model changes.
 * onButtonClick compares the clicked object against each button field to pick a panel or scene.
 * Two static flags persist across instances, so the mission auto-open and the special-deal popup
 * each happen at most once while the class stays loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class ComMainMenuButton : ComponentBase
{
    public Button settingBtn;
    public Button googleBtn;
    public Button battleBtn;
    public Button shopBtn;
    public Button monsterBtn;
    public Button spiritBtn;
    public Button pvpBtn;
    public Button questBtn;
    public Button mailBtn;
    public Button socialBtn;
    public Button dailyBonusBtn;
    public Button missionBtn;
    public Button orchardBtn;
    public Button handbookBtn;
    public Button monthlyCardBtn;

    /// <summary>
    /// Set the first time the special-deal popup is shown from the shop button and never cleared,
    /// so that popup appears at most once.
    /// </summary>
    static bool specialBundlePopuped;

    void Start()
    {
        ViewMgr.setButtonLabel(settingBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_SETTING_BTN"));
        ViewMgr.setButtonLabel(googleBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_GOOGLE_BTN"));
        ViewMgr.setButtonLabel(battleBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_BATTLE_BTN"));
        ViewMgr.setButtonLabel(shopBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_SHOP_BTN"));
        ViewMgr.setButtonLabel(monsterBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_MONSTER_BTN"));
        ViewMgr.setButtonLabel(spiritBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_SPIRIT_BTN"));
        ViewMgr.setButtonLabel(pvpBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_PVP_BTN"));
        ViewMgr.setButtonLabel(questBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_QUEST_BTN"));
        ViewMgr.setButtonLabel(mailBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_MAIL_BTN"));
        ViewMgr.setButtonLabel(socialBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_SOCIAL_BTN"));
        ViewMgr.setButtonLabel(dailyBonusBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_DAILY_BTN"));
        ViewMgr.setButtonLabel(missionBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_MISSION_BTN"));
        ViewMgr.setButtonLabel(orchardBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_ORCHARD_BTN"));
        ViewMgr.setButtonLabel(handbookBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_HANDBOOK_BTN"));
        ViewMgr.setButtonLabel(monthlyCardBtn, LangManager.inst.getText("MAIN_MENU_BUTTON_MONTHLY_CARD_BTN"));
        // Every button shares onButtonClick, which tells them apart by comparing the clicked
        // GameObject. A hooked button missing from that chain ends in the error log.
        EventTriggerListener.Get(settingBtn.gameObject).onClick = onButtonClick;
        EventTriggerListener.Get(googleBtn.gameObject).onClick = onButtonClick;
        EventTriggerListener.Get(shopBtn.gameObject).onClick = onButtonClick;
        ComTutorialName.setName(shopBtn.gameObject, "_main_menu_shop_", true);
        EventTriggerListener.Get(monsterBtn.gameObject).onClick = onButtonClick;
        ComTutorialName.setName(monsterBtn.gameObject, "_main_menu_monster_", true);
        EventTriggerListener.Get(spiritBtn.gameObject).onClick = onButtonClick;
        EventTriggerListener.Get(battleBtn.gameObject).onClick = onButtonClick;
        ComTutorialName.setName(battleBtn.gameObject, "_main_menu_pve_", true);
        EventTriggerListener.Get(pvpBtn.gameObject).onClick = onButtonClick;
        ComTutorialName.setName(pvpBtn.gameObject, "_main_menu_challenge_", true);
        EventTriggerListener.Get(questBtn.gameObject).onClick = onButtonClick;
        ComTutorialName.setName(questBtn.gameObject, "_main_menu_quest_", true);
        EventTriggerListener.Get(mailBtn.gameObject).onClick = onButtonClick;
        EventTriggerListener.Get(socialBtn.gameObject).onClick = onButtonClick;
        EventTriggerListener.Get(dailyBonusBtn.gameObject).onClick = onButtonClick;
        ComTutorialName.setName(dailyBonusBtn.gameObject, "_main_menu_dailyBonus_", true);
        EventTriggerListener.Get(missionBtn.gameObject).onClick = onButtonClick;
        ComTutorialName.setName(missionBtn.gameObject, "_main_menu_mission_", true);
        EventTriggerListener.Get(orchardBtn.gameObject).onClick = onButtonClick;
        EventTriggerListener.Get(handbookBtn.gameObject).onClick = onButtonClick;
        EventTriggerListener.Get(monthlyCardBtn.gameObject).onClick = onButtonClick;

        updateButtonState();

        // tryOpenMission is scheduled once per Start. If one of its guards returns early, it is
        // not retried until the menu starts again.
        RpcProxyDelegator.getInst().delayCall(15, tryOpenMission);
    }

    /// <summary>
    /// Cleared before the quest list is checked and when the mission button is clicked. Automatic
    /// opening is therefore attempted at most once, even if no quest was active at that moment.
    /// </summary>
    static bool _shouldOpen = true;

    void tryOpenMission()
    {
        if (GameUser.modelStaticField.isTutorialRunning)
        {
            return;
        }

        if (!ViewMgr.Exist<UIMainScene>())
        {
            return;
        }

        // Every guard above and these two checks return while leaving _shouldOpen set, so a later
        // Start can still attempt the opening.
        if (_shouldOpen && !ViewMgr.Exist<UIMissionPanel>())
        {
            if (ViewMgr.Get<UIMainScene>().isPaused)
            {
                return;
            }
            if (ViewMgr.ExistPopUp())
            {
                return;
            }

            _shouldOpen = false;
            List<BeanQuest> qlist = GameUser.inst.modelQuest.activeQuest;
            if (qlist.Count > 0)
            {
                ViewMgr.Open<UIMissionPanel>();
            }
        }
    }

    public void updateButtonState()
    {
        var user = GameUser.inst;
        user.updateLevelInMenu();
        // Buttons for locked features are hidden. The monster button shows once either of two
        // tutorial steps is done.
        dailyBonusBtn.gameObject.SetActive(user.isDailyGiftUnlocked);
        questBtn.gameObject.SetActive(user.isQuestUnlocked());
        missionBtn.gameObject.SetActive(user.modelTutorial.isStepDone(TutorialStep.UNLOCK_MISSION, false));
        monsterBtn.gameObject.SetActive(user.modelTutorial.isStepDone(TutorialStep.UNLOCK_MONSTER_BTN, true) ||
                user.modelTutorial.isStepDone(TutorialStep.BATTLE_TO_INSTANCE, true));
        // These badge checks find children named pipImage or collectEffect under their buttons, so
        // those children must exist in the prefab.
        checkMissionCompleted();
        checkQuestCompleted();
        checkNewHero();
        checkMonthlyCardCountdown();
        checkShopFreeHero();
    }

    private void checkShopFreeHero()
    {
        // The shop pip shows once the next free-monster time has been reached, measured against
        // server time.
        bool free = GameUser.inst.nextCollectFreeMonsterTime <= RpcProxy.inst.getServerTimeMS();
        shopBtn.transform.Find("pipImage").gameObject.SetActive(free);
    }

    public static long dayFromBuyMonthCard()
    {
        DateTime buyDate = UtilDateTime.ConvertFromUnixTimestamp(GameUser.inst.monthlyCardTime);
        DateTime serverTime = UtilDateTime.ConvertFromUnixTimestamp(RpcProxy.inst.getServerTimeMS());
        // Counts whole days since purchase, truncated, so 29.9 days counts as 29.
        long alreadyDay = (serverTime.Ticks - buyDate.Ticks) / TimeSpan.TicksPerDay;
        return alreadyDay;
    }

    private void checkMonthlyCardCountdown()
    {
        int alreadyDay = (int)dayFromBuyMonthCard();

        // For example, 12 days since purchase shows 18 days left. From day 30 on, the button shows
        // the sale label instead.
        if (alreadyDay < 30)
        {
            ViewMgr.setButtonLabel(monthlyCardBtn, LangManager.inst.getText("MONTH_CARD_DAY_LEFT", (30 - alreadyDay).ToString()));
        }
        else
        {
            ViewMgr.setButtonLabel(monthlyCardBtn, LangManager.inst.getText("MONTH_CARD_SALE"));
        }
    }

    private void checkMissionCompleted()
    {
        bool completed = false;
        List<BeanQuest> qlist = GameUser.inst.modelQuest.activeQuest;
        if (qlist.Count > 0)
        {
            // Only the first active quest is checked for the completion effect.
            if (qlist[0].isFinished())
            {
                completed = true;
            }
        }
        missionBtn.transform.FindChild("collectEffect").gameObject.SetActive(completed);
    }

    private void checkNewHero()
    {
        bool has = false;
        ModelMonster ms = GameUser.inst.modelMonster;
        foreach (BeanMonster bm in ms.allMap.Values)
        {
            if (bm.isNew)
            {
                has = true;
                break;
            }
        }
        monsterBtn.transform.Find("pipImage").gameObject.SetActive(has);
    }

    private void checkQuestCompleted()
    {
        bool completed = false;
        // Daily quests are scanned first. Achievements are scanned only when no daily quest is
        // finished and still unrewarded.
        List<BeanQuest> qlist = GameUser.inst.modelQuest.dailyQuestList;
        for (int i = 0; i < qlist.Count; i++)
        {
            if (!qlist[i].isRewarded() && qlist[i].isFinished())
            {
                completed = true;
                break;
            }
        }

        if (!completed)
        {
            foreach (List<BeanAchievement> lba in GameUser.inst.modelQuest.achievementGroup.Values)
            {
                for (int i = 0; i < lba.Count; i++)
                {
                    if (!lba[i].isRewarded() && lba[i].isFinished())
                    {
                        completed = true;
                        break;
                    }
                }
            }
        }

        questBtn.transform.Find("pipImage").gameObject.SetActive(completed);
    }

    void onConfirm()
    {
    }

    void onCancel()
    {
    }

    void onButtonClick(GameObject go)
    {
        if (go == settingBtn.gameObject)
        {
            ViewMgr.Open<UIPopupSettingPanel>();
        }
        else if (go == googleBtn.gameObject)
        {
        }
        else if (go == battleBtn.gameObject)
        {
            Helper.changeScene("worldMap", true, false);
        }
        else if (go == shopBtn.gameObject)
        {
            // The special-deal popup is considered only after the WAIT_IAP step, outside a running
            // tutorial, and when getSpecialBundle(true) returns bundles. The shop opens either
            // way.
            if (GameUser.inst.modelTutorial.isStepDone(TutorialStep.WAIT_IAP, false) && !GameUser.modelStaticField.isTutorialRunning)
            {
                if (UIPopupSpecialDeal.getSpecialBundle(true).Count > 0 && !specialBundlePopuped)
                {
                    specialBundlePopuped = true;
                    ViewMgr.Open<UIPopupSpecialDeal>();
                }
            }
            ViewMgr.Open<UINormalShop>();
        }
        else if (go == monsterBtn.gameObject)
        {
            Helper.changeScene("monsters", true, false);
        }
        else if (go == spiritBtn.gameObject)
        {
            UINormalSpirit view = ViewMgr.Open<UINormalSpirit>();
            // The spirit view is given the slots of the PVE team.
            view.setTeam(GameUser.inst.modelMonster.getTeam(BeanBattleTeam.TEAM_PVE).teamSlot);
        }
        else if (go == pvpBtn.gameObject)
        {
            Helper.changeScene("instanceMap", true, false);
        }
        else if (go == questBtn.gameObject)
        {
            ViewMgr.Open<UINormalQuest>();
        }
        else if (go == mailBtn.gameObject)
        {
            ViewMgr.Open<UIMailBox>();
        }
        else if (go == socialBtn.gameObject)
        {
            ViewMgr.Open<UINormalSocial>();
        }
        else if (go == dailyBonusBtn.gameObject)
        {
            ViewMgr.Open<UIDailyBonus>();
        }
        else if (go == missionBtn.gameObject)
        {
            // Opening missions by hand also stops the delayed automatic opening.
            _shouldOpen = false;
            ViewMgr.Open<UIMissionPanel>();
        }
        else if (go == orchardBtn.gameObject)
        {
            // While the farm is locked, the click does nothing.
            if (GameUser.inst.isFarmUnlocked())
            {
                ViewMgr.Open<UINormalFarm>();
            }
        }
        else if (go == handbookBtn.gameObject)
        {
            ViewMgr.Open<UINormalMonsterLibrary>();
        }
        else if (go == monthlyCardBtn.gameObject)
        {
            ViewMgr.Open<UIPopupMonthlyCard>();
        }
        else
        {
            // Any GameObject that matches none of the buttons is logged as an error.
            Debug.LogError("Button not connected: " + go);
        }
    }

    void testTower()
    {

        GameData.getInst().createBattleStatus(5);

        ModelTower model = GameUser.inst.modelTower;
        GameData.getInst().battleStatus.setTower(model.id, 1, true);
        ViewMgr.Open<UIPopupPreBattle>();
    }

    void Update()
    {
    }
    void OnGUI()
    {
    }
}

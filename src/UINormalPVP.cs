/*
 * Builds and runs the normal PvP screen. OnOpened adds a top bar and routes its back button to
 * OnButtonClick. OnStarted then fills in the player's name, medal, tier, score, rank and win stats
 * from the leaderboard model, creates the tab buttons and selects the first one, which fills the
 * leaderboard list. Update refreshes the reset countdown every frame. OnStarted writes to _topbar,
 * so it relies on OnOpened having run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UINormalPVP : BaseUINormalPVPView,IBackground,IUniqueLayer
{	
    private ComMonsterTopBar _topbar;
    private GameObject _currentTab;
    private GameObject _rewardsPanel;
    public UINormalPVP()
	{
	}

    /// <summary>
    /// Each tab's data value is an index into this array, and tabNum in OnStarted decides how many
    /// entries are read.
    /// </summary>
    private string[] TAB_NAME = new string[] { "LEADERBOARD_OVERALL_BTN_LABEL", "LEADERBOARD_FRIEND_BTN_LABEL", "LEADERBOARD_GUILD_BTN_LABEL" };
	public void onAppear()
	{
		gameObject.SetActive(true);
	}
	
	public void onDisappear()
	{
		gameObject.SetActive(false);
	}
	
	protected override void OnCreated()
	{
		base.OnCreated();
	}
	
	protected override void OnOpened()
	{
		base.OnOpened();
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform, null);
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
	}

	protected override void OnButtonClick(GameObject go)
    {
        // The map view is resumed before this view closes, so the player goes straight back to it.
        if (go == _topbar.backBtn.gameObject)
        {
            ViewMgr.Get<UINormalInstanceMap>().resume();
            ViewMgr.Close<UINormalPVP>();
        }
        else if (go == mBattleBtn.gameObject)
        {
            // The battle status is created before the pre-battle popup opens, so the popup has
            // that state when it appears.
            GameData.getInst().createBattleStatus(2);
            ViewMgr.Open<UIPopupPreBattle>();
        }
        else if (go == mRewardsBtn.gameObject)
        {
            ViewMgr.Open<UIPopupPVPRewardList>();
        }
        else if (go == mCollectBtn.gameObject)
        {
        }
    }

    /// <summary>
    /// A second click on the tab that is already selected does nothing. Otherwise the old tab is
    /// deselected, the new one is selected, and the list is rebuilt for the new tab's data value.
    /// </summary>
    private void onTabClick(GameObject tab)
    {
        if (_currentTab == tab)
        {
            return;
        }
        if (_currentTab != null)
        {
            _currentTab.GetComponent<ComTabButton>().selected = false;
        }
        _currentTab = tab;
        _currentTab.GetComponent<ComTabButton>().selected = true;
        flushRank((int)tab.GetComponent<ComTabButton>().data);
    }
    protected override void OnStarted()
	{
		SetBackgroundOverlay("monsterList_bg");
        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_PVP_TITLE");
        ViewMgr.setButtonLabel(mRewardsBtn, LangManager.inst.getText("BTN_REWARDS"));
        mLabelTxt.text = string.Empty;
        mUserNameTxt.text = GameUser.inst.playerName;
        ModelLeaderBoard model = GameUser.inst.modelLeaderBoard;
        // The medal number counts the tiers down from the top. With 5 configured tiers and a tier
        // id of 2, the icon is "icon_medal_3".
        IconMgr.setIconInImage(mIconImg, "icon_medal_" + (GamePropertyPool.inst.beanData.configPVP.tierList.Count - model.configPvPTierLevel.tierConfig.id), false, true);
        mTierLevelTxt.text = string.Empty;
        // A tier with only one level shows no numeral. Levels outside 1 to 3 also leave the text
        // empty.
        if (model.configPvPTierLevel.tierConfig.levelList.Count > 1)
        {
            switch (model.configPvPTierLevel.level)
            {
                case 1: mTierLevelTxt.text = "I"; break;
                case 2: mTierLevelTxt.text = "II"; break;
                case 3: mTierLevelTxt.text = "III"; break;
                default:
                    mTierLevelTxt.text = string.Empty;
                    break;
            }
        }
        mMadelTxt.text = model.score.ToString();
        mRankTxt.text = LangManager.inst.getText("NORMAL_PVP_PANEL_RANK");
        mRankValueTxt.text = model.userRank.ToString();
        mWinRateTxt.text = LangManager.inst.getText("NORMAL_PVP_PANEL_WIN_RATE");
        // winRate is a fraction, so 0.4567 is shown as "45.67%".
        mWinRateValueTxt.text = (model.winRate*100).ToString("F2") + "%";
        mWinTxt.text = LangManager.inst.getText("NORMAL_PVP_PANEL_WIN_COUNT");
        mWinValueTxt.text = model.winCount.ToString();
        mWinStreakTxt.text = LangManager.inst.getText("NORMAL_PVP_PANEL_WIN_STREAK");
        mWinStreakValueTxt.text = model.winStreak.ToString();
        mTimeLabel.text = LangManager.inst.getText("PVP_REWARD_TIME_LABEL");
        ViewMgr.setButtonLabel(mBattleBtn, LangManager.inst.getText("NORMAL_PVP_BATTLE_BTN"));

        // No tab is selected yet when the first button is created, so it gets selected at once,
        // and that calls flushRank(0).
        int tabNum = 1;
        for (int i = 0; i < tabNum; ++i)
        {
            ComTabButton item = ViewMgr.addComponentToContainer<ComTabButton>(mButtonContainer);
            item.data = i;
            item.label.text = LangManager.inst.getText(TAB_NAME[i]);
            EventTriggerListener.Get(item.tabButton).onClick = this.onTabClick;
            if (_currentTab == null)
            {
                onTabClick(item.gameObject);
            }
        }
        updateResetTime();

    }
    private void flushRank(int data)
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount stays the same while
        // this loop runs.
        for (int i = 0; i < mListContainer.childCount; ++i)
        {
            Destroy(mListContainer.GetChild(i).gameObject);
        }
        switch (data)
        {
            // Case 0 adds one row per user in the model's list. Cases 1 and 2 add ten rows that
            // carry only an index and a tag. Any other value leaves the list empty.
            case 0:
                {
                    List<BeanLeaderBoardUser> friends = GameUser.inst.modelLeaderBoard.userList;
                    for (int i = 0; i < friends.Count; ++i)
                    {
                        ComLeaderboardListItem item = ViewMgr.addComponentToContainer<ComLeaderboardListItem>(mListContainer);
                        item.setLeaderboard(friends[i], 0, null);
                    }
                    break;
                }
            case 1:
                {
                    for (int i = 0; i < 10; ++i)
                    {
                        ComLeaderboardListItem item = ViewMgr.addComponentToContainer<ComLeaderboardListItem>(mListContainer);
                        item.setLeaderboard(null, i, "friends");
                    }
                    break;
                }
            case 2:
                {
                    for (int i = 0; i < 10; ++i)
                    {
                        ComLeaderboardListItem item = ViewMgr.addComponentToContainer<ComLeaderboardListItem>(mListContainer);
                        item.setLeaderboard(null, i, "guild");
                    }
                    break;
                }
        }
    }

    private void updateResetTime()
    {
        // The remaining seconds are read from the model on each call and turned into display text.
        int second = GameUser.inst.modelLeaderBoard.getResetSecond();
        mTime.text = UtilDateTime.convertSecond(second);
    }
    /// <summary>
    /// This runs every frame so that the countdown text keeps up with the model.
    /// </summary>
    private void Update()
    {
        updateResetTime();   
    }
    void OnGUI()
    {
        
    }

	protected void OnDestroy()
	{	
	}
}

/*
 * Shows the quest screen with two tabs, daily quests and achievements, both filled from
 * GameUser.inst.modelQuest. OnStarted builds the tabs and selects the first one. onTabClick
 * rebuilds the entry list for the chosen tab through clearItems and getDisplayItem, which recycle
 * the ComQuestItem children of mEntryContainer rather than destroying them. flushHint recounts
 * finished but unrewarded entries for each tab's badge, and every reopen reruns it after a forced
 * rebuild of the current tab. onAppear pauses the main scene's stage, and the back button resumes
 * it before closing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class UINormalQuest : BaseUINormalQuestView, IBackground, IPoolable, IUniqueLayer
{
    /// <summary>
    /// Top bar added in OnStarted; OnButtonClick handles its back button and, apart from that, only
    /// the two tabs.
    /// </summary>
    private ComMonsterTopBar _topbar;
    /// <summary>
    /// Tab now selected. It is null until the first onTabClick, and OnOpened reuses it to rebuild
    /// the same tab.
    /// </summary>
    private GameObject _currentTab;

    /// <summary>
    /// Holds the two tab objects in order, daily first and achievements second; flushHint and
    /// OnButtonClick both walk it.
    /// </summary>
    private List<GameObject> _tabs;

    public UINormalQuest()
    {
    }

    /// <summary>
    /// When the main scene is open, this also pauses its stage; the back-button branch of
    /// OnButtonClick is what resumes it.
    /// </summary>
    public void onAppear()
    {
        this.gameObject.SetActive(true);
        if (ViewMgr.Exist<UIMainScene>())
            ViewMgr.Get<UIMainScene>().pauseStage();
    }

    public void onDisappear()
    {
        this.gameObject.SetActive(false);
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    // The first open: the top bar's back button, the two tabs (data 1 daily quests, 2 achievements), the first tab shown.
    protected override void OnStarted()
    {
        base.OnStarted();
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform);
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = this.OnButtonClick;
        _tabs = new List<GameObject> { mTabQuest.gameObject, mTabAchievement.gameObject };
        for (int i = 0; i < _tabs.Count; i++)
        {
            _tabs[i].GetComponent<ComTabButton>().data = i + 1;
        }
        this.onTabClick(_tabs[0]);
        this.flushHint();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
        // Started is true only after OnStarted has built _tabs and picked a tab, so the first open
        // skips this block and later opens force a rebuild with current model data.
        if (this.Started)
        {
            this.onTabClick(this._currentTab, true);
            this.flushHint();
        }
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == this._topbar.backBtn.gameObject)
        {
            if (ViewMgr.Exist<UIMainScene>())
            {
                ViewMgr.Get<UIMainScene>().resumeStage(false);
            }
            ViewMgr.Close<UINormalQuest>(null, true);
            return;
        }
        // Any other clicked object is acted on only if it is one of the two tabs.
        if (this._tabs.Contains(go))
        {
            this.onTabClick(go);
        }
       
    }

    /// <summary>
    /// Selects a tab and rebuilds the list. forceRefresh lets the already selected tab rebuild,
    /// which OnOpened needs. Tab data 1 fills daily quests and the reward status area; tab data 2
    /// fills achievements and shows the tip label instead.
    /// </summary>
    private void onTabClick(GameObject go, bool forceRefresh = false)
    {
        if (go == this._currentTab && !forceRefresh)
        {
            return;
        }
        if (this._currentTab != null)
        {
            // GetComponentInParent also checks the object itself, so it finds the ComTabButton
            // whose data OnStarted set.
            this._currentTab.GetComponentInParent<ComTabButton>().selected = false;
        }
        this._currentTab = go;
        this._currentTab.GetComponentInParent<ComTabButton>().selected = true;
        // Hides every pooled item before refilling, so rows left from a longer previous list stay
        // hidden.
        this.clearItems();
        int tabData = (int)this._currentTab.GetComponentInParent<ComTabButton>().data;
        int i;
        GameObject displayItem;
        if (tabData == 1)
        {
            List<BeanQuest> dailyQuestList = GameUser.inst.modelQuest.dailyQuestList;
            // Sorts a copy, because List.Sort works in place and would reorder the model's own
            // list.
            List<BeanQuest> quests = new List<BeanQuest>();
            quests.AddRange(dailyQuestList);
            quests.Sort(new Comparison<BeanQuest>(this.sortQuest));
            for (i = 0; i < quests.Count; i++)
            {
                displayItem = this.getDisplayItem();
                displayItem.GetComponent<ComQuestItem>().setQuest(quests[i]);
            }
            this.mStatusContainer.gameObject.SetActive(true);
            // Tier progress and reward come from the first daily quest's config. The text is the
            // finished count over the total, for example 3/5.
            ConfigQuestTiler tierConfig = dailyQuestList[0].config.tierConfig;
            this.mRewardItem.setItem(tierConfig.rewardList[0], false);
            this.mComProgressBar.value = tierConfig.getProgress();
            this.mProgressTxt.text = tierConfig.questIdFinishedList.Count + "/" + tierConfig.questIdList.Count;
            this.mRewardName.text = LangManager.inst.getText("ITEM_NAME_" + tierConfig.rewardList[0].id, new object[0]);
            this.mTipLabel.gameObject.SetActive(false);
            return;
        }
        if (tabData == 2)
        {
            List<BeanAchievement> achievements = new List<BeanAchievement>();
            // Picks one achievement per group: the first one not yet rewarded, or the last one if
            // all are rewarded. For example, [A rewarded, B, C] gives B, [A rewarded, B rewarded]
            // gives B, and an empty group gives nothing.
            using (Dictionary<int, List<BeanAchievement>>.ValueCollection.Enumerator enumerator = GameUser.inst.modelQuest.achievementGroup.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    List<BeanAchievement> group = enumerator.Current;
                    for (int j = 0; j < group.Count; j++)
                    {
                        if (!group[j].isRewarded() || j == group.Count - 1)
                        {
                            achievements.Add(group[j]);
                            break;
                        }
                    }
                }
            }
            achievements.Sort(new Comparison<BeanAchievement>(this.sortQuest));
            using (List<BeanAchievement>.Enumerator enumerator = achievements.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BeanAchievement achievement = enumerator.Current;
                    displayItem = this.getDisplayItem();
                    displayItem.GetComponent<ComQuestItem>().setAchievement(achievement);
                }
            }
            this.mStatusContainer.gameObject.SetActive(false);
            this.mTipLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Puts finished entries before unfinished ones, then unrewarded before rewarded, then orders
    /// by ascending id. The finished test runs first, so a finished, rewarded entry still sorts
    /// ahead of an unfinished one. Taking IQuest lets this one method serve as the comparison for
    /// both the BeanQuest and BeanAchievement lists.
    /// </summary>
    private int sortQuest(IQuest a, IQuest b)
    {
        if (a.isFinished() && !b.isFinished())
        {
            return -1;
        }
        if (!a.isFinished() && b.isFinished())
        {
            return 1;
        }
        if (a.isRewarded() && !b.isRewarded())
        {
            return 1;
        }
        if (!a.isRewarded() && b.isRewarded())
        {
            return -1;
        }
        if (a.id < b.id)
        {
            return -1;
        }
        if (a.id > b.id)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Reactivates and returns the first inactive child of mEntryContainer. A new ComQuestItem is
    /// instantiated only when every child is already in use. This pairs with clearItems, which
    /// deactivates them all.
    /// </summary>
    private GameObject getDisplayItem()
    {
        for (int i = 0; i < this.mEntryContainer.childCount; i++)
        {
            GameObject child = this.mEntryContainer.transform.GetChild(i).gameObject;
            if (!child.activeSelf)
            {
                child.SetActive(true);
                return child;
            }
        }
        GameObject newItem = AllPrefabs.inst.instantiateGameObject("ComQuestItem");
        newItem.transform.SetParent(this.mEntryContainer, false);
        return newItem;
    }

    private void clearItems()
    {
        for (int i = 0; i < this.mEntryContainer.childCount; i++)
        {
            this.mEntryContainer.transform.GetChild(i).gameObject.SetActive(false);
        }
        // With duration 0 the tween moves the list back to the top at once.
        this.mEntryContainer.GetComponent<RectTransform>().DOLocalMoveY(0f, 0f, false);
    }

    /// <summary>
    /// Recomputes each tab's badge as the count of finished but unrewarded entries, showing the
    /// number or hiding the badge at zero. Unlike the achievement list, the count covers every
    /// entry in each group, not only the one displayed. The daily case also refreshes the tier
    /// progress bar and text.
    /// </summary>
    public void flushHint()
    {
        using (List<GameObject>.Enumerator enumerator = this._tabs.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                GameObject tab = enumerator.Current;
                ModelQuest modelQuest = GameUser.inst.modelQuest;
                int hintCount = 0;
                switch ((int)tab.GetComponentInParent<ComTabButton>().data)
                {
                    case 1:
                        {
                            List<BeanQuest> dailyQuestList = modelQuest.dailyQuestList;
                            for (int i = 0; i < dailyQuestList.Count; i++)
                            {
                                if (dailyQuestList[i].isFinished() && !dailyQuestList[i].isRewarded())
                                {
                                    hintCount++;
                                }
                            }
                            ConfigQuestTiler tierConfig = dailyQuestList[0].config.tierConfig;
                            this.mComProgressBar.value = tierConfig.getProgress();
                            this.mProgressTxt.text = tierConfig.questIdFinishedList.Count + "/" + tierConfig.questIdList.Count;
                            break;
                        }
                    case 2:
                        {
                            using (Dictionary<int, List<BeanAchievement>>.ValueCollection.Enumerator groupEnumerator = GameUser.inst.modelQuest.achievementGroup.Values.GetEnumerator())
                            {
                                while (groupEnumerator.MoveNext())
                                {
                                    List<BeanAchievement> group = groupEnumerator.Current;
                                    for (int j = 0; j < group.Count; j++)
                                    {
                                        if (!group[j].isRewarded() && group[j].isFinished())
                                        {
                                            hintCount++;
                                        }
                                    }
                                }
                                // This break ends case 2 of the switch; because it sits inside the
                                // using block, the enumerator is still disposed.
                                break;
                            }
                        }
                }
                if (hintCount > 0)
                {
                    tab.GetComponentInParent<ComTabButton>().showHint(hintCount.ToString());
                }
                else
                {
                    tab.GetComponentInParent<ComTabButton>().hideHint();
                }
            }
        }
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
    }

    protected void OnDestroy()
    {
    }
}

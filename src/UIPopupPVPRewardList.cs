/*
 * Shows a PVP reward popup with three tabs. The first two tabs rebuild a list of reward items from
 * the configured PVP tiers, and the third hides that list and shows a panel of tier items instead.
 * OnStarted creates the tabs and selects one of them. onTabClick switches the containers and
 * refills the list. The static defaultTabIndex remembers the last chosen tab from one opening to
 * the next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupPVPRewardList : BaseUIPopupPVPRewardListView, IForward, IModalless
{
    private GameObject _currentTab;
    /// <summary>
    /// Zero-based tab to select on the next OnStarted, or -1 for the first tab; being static, it
    /// outlives the popup, and every tab click rewrites it.
    /// </summary>
    public static int defaultTabIndex = -1;
    public void onMaskClick()
    {
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mCloseBtn.gameObject)
        {
            ViewMgr.Close<UIPopupPVPRewardList>();
        }
    }

    private void onTabClick(GameObject go)
    {
        // Clicking the tab that is already selected does nothing, so the list is not rebuilt.
        if (go != _currentTab)
        {
            if (_currentTab != null)
            {
                _currentTab.GetComponentInParent<ComTabButton>().selected = false;
            }
            _currentTab = go;
            _currentTab.GetComponentInParent<ComTabButton>().selected = true;
            int index = (int)_currentTab.GetComponentInParent<ComTabButton>().data;
            // Stores the zero-based position so the same tab opens next time; tab data 3 stores 2.
            defaultTabIndex = index - 1;
            switch (index)
            {
                case 1:
                    mListContainer.gameObject.SetActive(true);
                    mTiersContainer.gameObject.SetActive(false);
                    // Old items are removed before new ones are added, so switching between tabs 1
                    // and 2 never stacks both lists.
                    clearItems();
                    setRewardItem();
                    break;
                case 2:
                    mListContainer.gameObject.SetActive(true);
                    mTiersContainer.gameObject.SetActive(false);
                    clearItems();
                    setFirstRewardItem();
                    break;
                case 3:
                    mListContainer.gameObject.SetActive(false);
                    mTiersContainer.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }

    private void clearItems()
    {
        // The count is read once, and Unity's Destroy defers removal to the end of the frame, so
        // child indexes stay valid through the loop.
        int childCount = mListContainer.childCount;
        for (int i = 0; i < childCount; i++)
        {
            GameObject.Destroy(mListContainer.transform.GetChild(i).gameObject);
        }
    }

    private void setRewardItem()
    {
        List<ConfigPVPTier> tiers = GamePropertyPool.inst.beanData.configPVP.tierList;
        int tierLen = tiers.Count;
        ComPVPRewardItem item;
        item = ViewMgr.addComponentToContainer<ComPVPRewardItem>(mListContainer, null);
        item.setTier(1, 0);
        // Walks tiers from the last down to index 2, and each tier's levels from last to first.
        // With 5 tiers, i = 4, 3, 2 pass 2, 3, 4 to setTier. With two or fewer tiers, only the
        // fixed first entry is shown.
        for (int i = tierLen - 1; i > 1; i--)
        {
            for (int j = tiers[i].levelList.Count - 1; j >= 0; j--)
            {
                item = ViewMgr.addComponentToContainer<ComPVPRewardItem>(mListContainer, null);
                item.setTier(tiers.Count - i + 1, j);
            }
        }
    }

    private void setFirstRewardItem()
    {
        List<ConfigPVPTier> tiers = GamePropertyPool.inst.beanData.configPVP.tierList;
        int tierLen = tiers.Count;
        // Starts at index 2 and passes one-based tier numbers, so 5 tiers give items for 3, 4 and
        // 5.
        for (int i = 2; i < tierLen; i++)
        {
            ComPVPRewardItem item = ViewMgr.addComponentToContainer<ComPVPRewardItem>(mListContainer, null);
            item.setTierFirstReward(i + 1);
        }
    }

    protected override void OnStarted()
    {
        for (int i = 0; i < 3; i++)
        {
            ComTabButton comTabBtn = ViewMgr.addComponentToContainer<ComTabButton>(mTabContainer, null);
            comTabBtn.data = i + 1;
            comTabBtn.label.text = LangManager.inst.getText("PVP_REWARD_TAB_BTN_" + (i + 1));
            EventTriggerListener.Get(comTabBtn.tabButton).onClick = onTabClick;

            // A stored tab wins; it is reset to -1 before the click, and onTabClick then stores it
            // again. With no stored tab, the first tab is selected. Once _currentTab is set,
            // neither branch fires.
            if (UIPopupPVPRewardList.defaultTabIndex >= 0 && _currentTab == null && UIPopupPVPRewardList.defaultTabIndex == i)
            {
                UIPopupPVPRewardList.defaultTabIndex = -1;
                this.onTabClick(comTabBtn.gameObject);
            }
            else if (UIPopupPVPRewardList.defaultTabIndex == -1 && _currentTab == null)
            {
                this.onTabClick(comTabBtn.gameObject);
            }
        }

        int len = GamePropertyPool.inst.beanData.configPVP.tierList.Count;
        for (int i = 0; i < len; i++)
        {
            // Each tier goes into a child named tier1, tier2 and so on, one per configured tier.
            ComPVPTierItem comTierBtn = ViewMgr.addComponentToContainer<ComPVPTierItem>(mTiersContainer.Find("tier" + (i + 1)), null);
            comTierBtn.setTier(i + 1);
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
}

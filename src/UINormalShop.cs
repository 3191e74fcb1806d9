/*
 * Builds the shop screen with one ComTabButton per entry in propertyShopItemMap. Each tab's data
 * (1, 2, ...) is the map key whose ConfigShopItem list onTabClick turns into newly instantiated
 * ComShopItem entries. A caller can set the static defaultTabIndex to choose the opening tab; it
 * is reset to -1 once used, and otherwise the first tab opens. onDisappear clears the selection so
 * the next onAppear selects again. Update shows scroll arrows based on the entry container's
 * horizontal position.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class UINormalShop : BaseUINormalShopView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    private GameObject _currentTab;
    /// <summary>
    /// Zero-based index of the tab to select on the next open; -1 means the first tab. A value that
    /// matches no tab index leaves no tab selected.
    /// </summary>
    public static int defaultTabIndex = -1;

    public UINormalShop()
    {
    }

    public void onAppear()
    {
        if (ViewMgr.Exist<UIMainScene>())
            ViewMgr.Get<UIMainScene>().pauseStage();
        // Reads tabs by index from mTabContainer, so the tabs created in OnStarted must already
        // exist.
        int count = GamePropertyPool.inst.beanData.propertyShopItemMap.Count;
        for (int i = 0; i < count; i++)
        {
            ComTabButton comTabButton = this.mTabContainer.GetChild(i).GetComponent<ComTabButton>();
            if (defaultTabIndex >= 0 && this._currentTab == null && defaultTabIndex == i)
            {
                defaultTabIndex = -1;
                this.onTabClick(comTabButton.gameObject);
            }
            else if (defaultTabIndex == -1 && this._currentTab == null)
            {
                this.onTabClick(comTabButton.gameObject);
            }
        }
    }

    public void onDisappear()
    {
        // Clearing it lets onAppear pick a tab again, and it keeps onTabClick's same-tab early
        // return from firing on the next open.
        this._currentTab = null;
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
        if (go == this._topbar.backBtn.gameObject)
        {
            if (ViewMgr.Exist<UIMainScene>())
            {
                ViewMgr.Get<UIMainScene>().resumeStage(false);
            }
            ViewMgr.Close<UINormalShop>(null, true);
            return;
        }

    }

    private void onTabClick(GameObject go)
    {
        if (go == this._currentTab)
        {
            return;
        }
        for (int i = 0; i < this.mTabContainer.childCount; i++)
        {
            this.mTabContainer.GetChild(i).GetComponent<ComTabButton>().selected = false;
        }
        this._currentTab = go;
        this._currentTab.GetComponentInParent<ComTabButton>().selected = true;
        this.clearItems();
        int num = (int)this._currentTab.GetComponentInParent<ComTabButton>().data;
        // Tab data is i + 1 from OnStarted, so the map is looked up with keys 1 through Count.
        List<ConfigShopItem> list = GamePropertyPool.inst.beanData.propertyShopItemMap[num];
        for (int j = 0; j < list.Count; j++)
        {
            GameObject gameObject = AllPrefabs.inst.instantiateGameObject("ComShopItem");
            gameObject.GetComponent<ComShopItem>().setItem(list[j]);
            gameObject.transform.SetParent(this.mEntryContainer, false);
        }
    }
	void clearItems ()
	{
		int i;
		for (i = 0; i < mEntryContainer.childCount; i++) {
            // Destroy takes effect at the end of the frame, so childCount stays fixed and the
            // index loop reaches every child.
            Destroy(mEntryContainer.transform.GetChild(i).gameObject);
		}
		
		// Returns the list to its left edge at once, since the duration is 0.
		mEntryContainer.GetComponent<RectTransform>().DOLocalMoveX(0F, 0F, false);
	}
    protected override void OnStarted()
    {
        this._topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(base.transform, null);
        this._topbar.setResourceVisibility(18, true);
        EventTriggerListener.Get(this._topbar.backBtn.gameObject).onClick = new EventTriggerListenerCore<GameObject>.VoidDelegate(this.OnButtonClick);
        this._topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_SHOP_TITLE", new object[0]);
        int count = GamePropertyPool.inst.beanData.propertyShopItemMap.Count;
        for (int i = 0; i < count; i++)
        {
            ComTabButton comTabButton = ViewMgr.addComponentToContainer<ComTabButton>(this.mTabContainer, null);
            comTabButton.data = i + 1;
            comTabButton.label.text = LangManager.inst.getText("SHOP_TAB_BTN_" + (i + 1), new object[0]);
            EventTriggerListener.Get(comTabButton.tabButton).onClick = new EventTriggerListenerCore<GameObject>.VoidDelegate(this.onTabClick);
            if (defaultTabIndex >= 0 && this._currentTab == null && defaultTabIndex == i)
            {
                defaultTabIndex = -1;
                this.onTabClick(comTabButton.gameObject);
            }
            else if (defaultTabIndex == -1 && this._currentTab == null)
            {
                this.onTabClick(comTabButton.gameObject);
            }
        }
    }

    private void Update()
    {
        // The left arrow shows when the list has scrolled left. The right arrow shows when the
        // list's right edge (xMax plus the offset) passes the viewport width; for example, width
        // 800, xMax 1200 and offset -300 give 900, so it shows.
        Vector3 localPosition = this.mEntryContainer.localPosition;
        if (localPosition.x < 0f)
        {
            this.mArrowLeft.gameObject.SetActive(true);
        }
        else
        {
            this.mArrowLeft.gameObject.SetActive(false);
        }
        RectTransform component = this.mEntryContainer.parent.GetComponent<RectTransform>();
        Rect rect = this.mEntryContainer.rect;
        if (rect.xMax + this.mEntryContainer.localPosition.x > component.rect.width)
        {
            this.mArrowRight.gameObject.SetActive(true);
        }
        else
        {
            this.mArrowRight.gameObject.SetActive(false);
        }
    }

    private void OnGUI()
    {
    }

    protected void OnDestroy()
    {
    }

    /// <summary>
    /// Only when enableUp is set, moves the list horizontally to off and keeps y and z.
    /// </summary>
    public void showNPC(bool enableUp, int off)
    {
        if (enableUp)
        {
            this.mEntryContainer.localPosition = new Vector3((float)off, this.mEntryContainer.localPosition.y, this.mEntryContainer.localPosition.z);
        }
    }
}

/*
 * Lists the player's monsters, or a visited user's monsters, next to a three-slot team panel. Each
 * data source is copied into _all, filtered by type into _list, sorted by the order dropdown and
 * the reverse flag, and split into rows of five for the scroll view. Team members are left out of
 * those rows. Taps on cards open a handler of option buttons, which add, swap or remove monsters
 * in the selected saved team and then redraw through setTeamMonster and refreshList. Static fields
 * keep the chosen tab, sort order and scroll position across instances of the view, with separate
 * tab memory for visit mode.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using PB;
using UnityEngine.UI;

public class UINormalMonsterList : BaseUINormalMonsterListView, IBackground, IPoolable, IUniqueLayer {
    #region child

    private ComMonsterTopBar _topbar;

    #endregion

    #region var

    /// <summary>
    /// Static, so it must be set before the view opens. It switches every data lookup between the
    /// visited user's data and the player's own models, and it disables the editing handlers.
    /// </summary>
    public static bool isVisitMode;

    /// <summary>
    /// Flipped by reverse(). When true, every comparator negates its result, which turns ascending
    /// order into descending.
    /// </summary>
    private bool _reverse;
    /// <summary>
    /// Every monster in the current data source, rebuilt in OnStarted and onAppear.
    /// </summary>
    private List<BeanMonster> _all;
    /// <summary>
    /// _all filtered by the selected type and sorted in place. refreshList reads it and so does
    /// getMosterToFeed.
    /// </summary>
    private List<BeanMonster> _list;
    /// <summary>
    /// Rows of up to five non-team monsters. The scroll delegate was given this list object, so it
    /// is cleared and refilled in place and never replaced.
    /// </summary>
    private List<List<BeanMonster>> _groups;

    /// <summary>
    /// Index 0 ("all") matches every monster. The other entries are compared against
    /// configMonster.monsterType, and each one also builds a localisation key.
    /// </summary>
    private List<string> TYPE_FILTER = new List<string>() { "all", "Fire", "Water", "Grass", "Electric", "Stone" };
    /// <summary>
    /// Order of the dropdown options. onOrderValueChange maps the dropdown index back to one of
    /// these keys.
    /// </summary>
    private List<string> TYPE_ORDER = new List<string>() { "rank", "power", "lv" };
    /// <summary>
    /// Stays false until OnStarted has wired both dropdowns. This stops filter or order callbacks
    /// from refreshing before _list and the scroll delegate exist.
    /// </summary>
    private bool _ready;
    /// <summary>
    /// Set while a full team waits for the player to choose which team card the selected list
    /// monster should replace.
    /// </summary>
    private bool _replaceMode;

    private ComTabButtonTeam _currentTab;
    /// <summary>
    /// The three fixed team slots. Slot i shows the i-th id of the team's sorted monsterIdList.
    /// </summary>
    private List<ComMonsterCard> _teamCards;
    private Dropdown _orderDropDown;
    /// <summary>
    /// Team tabs in creation order, so tab number n sits at index n - 1.
    /// </summary>
    private List<ComTabButtonTeam> _tabs = new List<ComTabButtonTeam>();

    #endregion

    public UINormalMonsterList() { }

    /// <summary>
    /// -1 means no tab has been chosen yet, and OnStarted then selects the first tab it creates.
    /// </summary>
    static private int _lastTeamTab = -1;
    /// <summary>
    /// Visit-mode twin of _lastTeamTab, reached through the lastTab property, so that visiting does
    /// not overwrite the player's own tab choice.
    /// </summary>
    static private int _lastTeamTabVisit = -1;
    /// <summary>
    /// Scroll y restored in OnStarted outside visit mode when it is positive. It is reset to 0 by
    /// the back button.
    /// </summary>
    static private float _lasIndex;
    /// <summary>
    /// Dropdown index kept across instances and reapplied in OnStarted before any listener is
    /// attached.
    /// </summary>
    static private int _lastOrderIndex;

    /// <summary>
    /// Re-shows a pooled view. It rebuilds _all from the current data source and reapplies the type
    /// filter. It then syncs the tab to lastTab and re-sorts without a refresh, because
    /// setTeamMonster ends in refreshList anyway.
    /// </summary>
    public void onAppear() {
        gameObject.SetActive(true);
        mScrollView.gameObject.SetActive(true);
        for(int i = 0, iMax = _teamCards.Count; i < iMax; ++i) {
            _teamCards[i].gameObject.SetActive(true);
        }

        // The list is reused and cleared rather than reallocated when the view reappears.
        if(_all == null) {
            _all = new List<BeanMonster>();
        }else {
            _all.Clear();
        }

        if(isVisitMode) {
            // Visit mode always starts on team 1. Because isVisitMode is true here, this writes
            // _lastTeamTabVisit.
            lastTab = 1;
            foreach(BeanMonster item in GameUser.inst.modelVisit.currentBeanVisit.monsterMap.Values) {
                _all.Add(item);
            }
        }else {
            foreach(BeanMonster item in GameUser.inst.modelMonster.allMap.Values) {
                _all.Add(item);
            }
        }

        // The filter value is read from the popup on every call, so the current selection applies.
        // "all" keeps everything.
        _list = _all.FindAll(delegate(BeanMonster obj) {
            string filter = (string)mTypeFilter.currentData.data;
            return filter == TYPE_FILTER[0] || filter == obj.configMonster.monsterType;
        });

        // currentTab is null only before OnStarted has built the tabs. After that, a remembered
        // lastTab below 1 is clamped to team 1.
        if(currentTab != null) {
            if(lastTab < 1) {
                lastTab = 1;
            }
            // Tab data holds the team number 1 to 3. onTabClick is only called when it differs
            // from lastTab, and it picks _tabs[lastTab - 1]. For example, lastTab 3 selects
            // _tabs[2].
            int lastIndex = (int)currentTab.data;
            if (lastTab != lastIndex) {
                onTabClick(_tabs[lastTab - 1].gameObject);
            }
        }

        // Sorts _list only. setTeamMonster, on the next line, rebuilds the rows.
        onOrderValueChange(false);
        setTeamMonster();

        _topbar.registerTutorialKey();

        setVisit();
    }

    void setVisit() {
        if(isVisitMode) {
            _topbar.setVisit(GameUser.inst.modelVisit.currentBeanVisit.userName, true);
        }else {
            _topbar.setVisit(null, false);
        }
    }

    /// <summary>
    /// Hides the view and its pooled children. No data is cleared here, because onAppear rebuilds
    /// it.
    /// </summary>
    public void onDisappear() {
        gameObject.SetActive(false);
        mScrollView.gameObject.SetActive(false);
        for (int i = 0, iMax = _teamCards.Count; i < iMax; ++i) {
            _teamCards[i].gameObject.SetActive(false);
        }
    }

    protected override void OnCreated() {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
        // The top bar is created once and reused on later opens, and its back button is routed
        // into OnButtonClick.
        if (_topbar == null) {
            _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform, null);
            EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
        }
        setVisit();
    }
    protected override void OnClosed()
    {
        base.OnClosed();

        // Closing always calls saveTeam(-1) on the monster model, which is the same call the back
        // button makes outside visit mode before changing scene.
        GameUser.inst.modelMonster.saveTeam(-1);
    }

    protected override void OnButtonClick(GameObject go) {
        if (go == _topbar.backBtn.gameObject) {
            // In visit mode the back button only closes this view. Otherwise the team is saved and
            // the main-menu scene is loaded. Both paths drop the remembered scroll position.
            if(isVisitMode) {
                _lasIndex = 0;
                ViewMgr.Close<UINormalMonsterList>();
            }else {
                GameUser.inst.modelMonster.saveTeam(-1);
                Helper.changeScene("gameMainMenu");
                _lasIndex = 0;
            }
        } else if (go == mAddBtn.gameObject) {
            // The confirm panel shows the current capacity and capacity + 10. For example, 50
            // becomes 60. onExpandConfirm is its confirm callback.
            UIConfirmPanel view = ViewMgr.Open<UIConfirmPanel>();
            view.setHandler(LangManager.inst.getText("EXPAND_HERO_SLOT_TITLE"), LangManager.inst.getText("EXPAND_HERO_SLOT_INFO"), LangManager.inst.getText("EXPAND_HERO_SLOT_CONFIRM_BTN"), onExpandConfirm, false, null, LangManager.inst.getText("EXPAND_HERO_SLOT_CANCEL_BTN"), null);
            view.setContent(new PropertyItemBean(E_ObjClassify.E_OC_ITEM_EXTEND_HERO, 998), GameUser.inst.modelMonster.monsterCapacity, GameUser.inst.modelMonster.monsterCapacity + 10, LangManager.inst.getText("EXPAND_HERO_SLOT_CURRENT_LABEL"), LangManager.inst.getText("EXPAND_HERO_SLOT_AFTER_LABEL"));
        }
        else if (go == mOrderBtn.gameObject) {
            // The order button only flips the direction and re-sorts the current list with a
            // refresh.
            reverse();
        }
        else if (go == mSpiritBtn.gameObject && !isVisitMode) {
            // Opens the spirit view for the player's own current team. The mSpiritBtn branch never
            // runs in visit mode.
            UINormalSpirit view = ViewMgr.Open<UINormalSpirit>();
            view.setTeam(_lastTeamTab);
        }
    }

    void onExpandConfirm() {

    }

    /// <summary>
    /// Selecting a tab deselects the previous one and redraws that team. The spirit is updated
    /// afterwards, because updateSpirit reads lastTab, which setTeamMonster has just set.
    /// </summary>
    void onTabClick(GameObject go) {
        // The clicked object must carry a ComTabButtonTeam. Its data is the team number passed to
        // setTeamMonster.
        ComTabButtonTeam tab = go.GetComponent<ComTabButtonTeam>();
        if(currentTab != null) {
            currentTab.selected = false;
        }
        currentTab = tab;
        currentTab.selected = true;
        setTeamMonster((int)currentTab.data);
        updateSpirit();
    }

    /// <summary>
    /// The default of -1 keeps lastTab and redraws the same team. Any other value first becomes the
    /// new lastTab.
    /// </summary>
    void setTeamMonster(int teamType = -1) {
        if(teamType != -1) {
            lastTab = teamType;
        }

        BeanSavedTeam team = null;
        ModelVisit model_visit = GameUser.inst.modelVisit;
        ModelMonster model_monster = GameUser.inst.modelMonster;
        // Visit mode reads teams from the visited data. The player's own teams come from the
        // monster model.
        if (isVisitMode) {
            team = model_visit.currentBeanVisit.getTeam(lastTab);
        } else {
            team = model_monster.getSavedTeam(lastTab);
        }

        // Sorts the saved team's own id list in place, so the order also persists in the team.
        // Higher frontAdjust comes first, and ties go to the lower id.
        team.monsterIdList.Sort(sortTeamMonster);

        // Slots beyond the team size are cleared with null. For example, a 2-monster team fills
        // slots 0 and 1 and empties slot 2.
        for (int i = 0, iMax = _teamCards.Count; i < iMax; ++i) {
            if(i < team.monsterIdList.Count) {
                BeanMonster monster = null;
                if (isVisitMode) {
                    monster = model_visit.currentBeanVisit.monsterMap[team.monsterIdList[i]];
                } else {
                    monster = model_monster.getMonster(team.monsterIdList[i]);
                }
                _teamCards[i].setBeanMonster(monster, onTeamMonsterClick);
                // Only the card whose monster id equals team.leaderId shows the leader icon.
                _teamCards[i].leaderIcon.gameObject.SetActive(monster.id == team.leaderId);
            }else {
                _teamCards[i].setBeanMonster(null, null);
            }
        }

        // 235 is the resting y of the team panel. Handlers for the third slot push it higher, and
        // this returns it.
        mTeamContainer.transform.DOLocalMoveY(235, 0.2f);
        // Any open option handler is dismissed, because the cards it referred to may have changed.
        ComMonsterCardHandler.closeHandler();

        // Rebuilding the rows is needed because team membership decides which monsters are left
        // out of the list.
        refreshList();
    }

    /// <summary>
    /// Builds the scroll rows from _list in its current sort order, skipping monsters that are in
    /// the selected team.
    /// </summary>
    void refreshList() {
        _groups.Clear();
        BeanSavedTeam team = isVisitMode ? GameUser.inst.modelVisit.currentBeanVisit.getTeam(lastTab) : GameUser.inst.modelMonster.getSavedTeam(lastTab);
        List<BeanMonster> lastList = _list.FindAll(delegate(BeanMonster obj) {
            return team.monsterIdList.IndexOf(obj.id) == -1;
        });
        for (int i = 0, iMax = lastList.Count; i < iMax; ++i) {
            // A new row starts at every fifth monster. For example, 12 monsters give rows of 5, 5
            // and 2, started at indexes 0, 5 and 10.
            if(i % 5 == 0) {
                _groups.Add(new List<BeanMonster>(5));
            }
            _groups[_groups.Count - 1].Add(lastList[i]);
        }
        // The delegate shares _groups, so refreshing the cells is enough to redraw the rows.
        mScrollView.RefreshCells();
    }

    /// <summary>
    /// Runs the one-time setup. Data, scroll delegate and team cards come first, then the filter
    /// and order dropdowns, then _list, sorting and the spirit, and finally the tabs. Creating a
    /// tab can call onTabClick, which needs all of the earlier steps in place.
    /// </summary>
    protected override void OnStarted() {
        _all = new List<BeanMonster>();

        if(isVisitMode) {
            foreach(BeanMonster item in GameUser.inst.modelVisit.currentBeanVisit.monsterMap.Values) {
                _all.Add(item);
            }
        }else {
            foreach (BeanMonster item in GameUser.inst.modelMonster.allMap.Values) {
                _all.Add(item);
            }
        }

        _groups = new List<List<BeanMonster>>();

        // The delegate binds each row of _groups to a ComMonsterGroupInList cell of height 205.
        mScrollView.scrollDelegate = new ModelListScrollDelegate<List<BeanMonster>, ComMonsterGroupInList>(_groups, 205, this);
        mScrollView.revertSibling = true;
        mScrollView.padding.top = 10;

        // The three slot cards are added under monsterContainer1 to monsterContainer3 and start
        // empty.
        _teamCards = new List<ComMonsterCard>();
        for(int i = 0; i < 3; ++i) {
            ComMonsterCard card = ViewMgr.addComponentToContainer<ComMonsterCard>(transform.Find("contents/leftBg/mask/teamContainer/monsterContainer" + (i + 1) + "/container"));
            card.transform.localPosition = new Vector3(0, 0);
            card.setBeanMonster(null, null);
            _teamCards.Add(card);
        }

        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_TITLE");
        mMonsterLabel.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_LABEL");
        mTesamLabel.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_TEAM_LABEL");
        mMonsterListLabel.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_BOTTOM_LABEL");

        ModelMonster model = GameUser.inst.modelMonster;
        // Count over capacity always comes from the player's own model, even in visit mode.
        mCountTxt.text =  model.allMap.Values.Count + "/" + model.monsterCapacity;

        List<PopupListData> filter_list = new List<PopupListData>();
        PopupListData item_data;
        int maxFilter = TYPE_FILTER.Count;
        for (int i = 0; i < maxFilter; ++i) {
            item_data = new PopupListData();
            item_data.index = i;
            // Keys are built by uppercasing. For example, "Fire" becomes
            // MONSTER_MODIFIER_TYPE_FIRE.
            item_data.label = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + TYPE_FILTER[i].ToUpper());
            item_data.data = TYPE_FILTER[i];
            filter_list.Add(item_data);
        }
        // The callback ignores changes until _ready is set. After that it refilters and then
        // re-sorts with a refresh.
        mTypeFilter.setData(filter_list, (PopupListData obj) => {
            if(_ready) {
                onFilterChange();
                onOrderValueChange(true);
            }
        });
        
        List<PopupListData> order_data = new List<PopupListData>();
        int maxOrder = TYPE_ORDER.Count;
        PopupListData order_item_data;
        for (int i = 0; i < maxOrder; ++i) {
            order_item_data = new PopupListData();
            order_item_data.index = i;
            order_item_data.label = LangManager.inst.getText("MONSTER_ORDER_TYPE_" + TYPE_ORDER[i].ToUpper());
            order_item_data.data = TYPE_ORDER[i];
            order_data.Add(order_item_data);
        }

        // The order options are shown by a uGUI Dropdown and not by the popup list. order_data
        // above is built but never passed anywhere.
        List<Dropdown.OptionData> dataList = new List<Dropdown.OptionData>();
        Dropdown.OptionData data;

        for(int i = 0, iMax = TYPE_ORDER.Count; i < iMax; ++i) {
            data = new Dropdown.OptionData();
            data.text = LangManager.inst.getText("MONSTER_ORDER_TYPE_" + TYPE_ORDER[i].ToUpper());
            dataList.Add(data);
        }
        _orderDropDown = mOrderFilter.gameObject.GetComponent<Dropdown>();
        _orderDropDown.ClearOptions();
        _orderDropDown.AddOptions(dataList);
        // The remembered index is set before the listeners are replaced, so restoring it does not
        // reach onOrderValueChange.
        _orderDropDown.value = _lastOrderIndex;
        _orderDropDown.onValueChanged.RemoveAllListeners();
        _orderDropDown.onValueChanged.AddListener(onOrderValueChange);
        // Callbacks are allowed from this point on. The filter popup and the order dropdown now
        // both refresh the list.
        _ready = true;

        // _list must exist before the tabs below are created, because onTabClick ends in
        // refreshList.
        _list = _all.FindAll(delegate (BeanMonster obj) {
            string filter = (string)mTypeFilter.currentData.data;
            return filter == TYPE_FILTER[0] || filter == obj.configMonster.monsterType;
        });
        // Flips _reverse from false to true, so a fresh instance sorts in descending order and
        // shows the "btn_list" icon. The list is not refreshed, because the tab selection below
        // does that.
        reverse(false);
        // updateSpirit runs before any tab exists, with the remembered tab.
        updateSpirit();

        for(int i = 0, iMax = 3; i < iMax; ++i) {
            ComTabButtonTeam tab = ViewMgr.addComponentToContainer<ComTabButtonTeam>(mTeamTabContainer);
            tab.data = i + 1;
            tab.label.text = (i + 1).ToString();
            EventTriggerListener.Get(tab.gameObject).onClick = onTabClick;
            // With no remembered tab, the first tab created is selected. Otherwise only the tab
            // whose number equals lastTab is selected.
            if (lastTab == -1) {
                if (currentTab == null) {
                    onTabClick(tab.gameObject);
                }
            }
            else if(lastTab == (int)tab.data) {
                onTabClick(tab.gameObject);
            }
            _tabs.Add(tab);
        }

        // The scroll position is restored only for the player's own list and only when a positive
        // value is stored.
        if(isVisitMode == false && _lasIndex > 0) {
            Vector2 pos = mScrollView.content.localPosition;
            pos.y = _lasIndex;
            mScrollView.content.localPosition = pos;
        }
    }

    /// <summary>
    /// Recomputes _list from _all and refreshes without sorting. The filter callback calls
    /// onOrderValueChange(true) right after, which sorts and refreshes again.
    /// </summary>
    void onFilterChange() {
        _list = _all.FindAll(delegate (BeanMonster obj) {
            string filter = (string)mTypeFilter.currentData.data;
            return filter == TYPE_FILTER[0] || filter == obj.configMonster.monsterType;
        });
        refreshList();
    }

    /// <summary>
    /// Dropdown listener. It remembers the index for later instances and sorts with a refresh once
    /// setup is done.
    /// </summary>
    void onOrderValueChange(int index) {
        _lastOrderIndex = index;
        if (_ready) {
            onOrderValueChange(true);
        }
    }

    /// <summary>
    /// Overload called directly by code. It reads the live dropdown value, not _lastOrderIndex, and
    /// sorts _list in place. Pass false when a later step will call refreshList anyway.
    /// </summary>
    void onOrderValueChange(bool refresh = true) {
        switch (TYPE_ORDER[_orderDropDown.value]) {
            case "rank":
                _list.Sort(sortByRank);
                break;
            case "power":
                _list.Sort(sortByPower);
                break;
            case "lv":
                _list.Sort(sortByLv);
                break;
        }
        if (refresh) {
            refreshList();
        }
    }

    /// <summary>
    /// Toggling first and sorting second matters, because the comparators read _reverse while they
    /// sort. The icon shows the new direction.
    /// </summary>
    void reverse(bool refresh = true) {
        _reverse = !_reverse;
        if (_reverse) {
            IconMgr.setIconInImage(mOrderBtn.transform.Find("Image").GetComponent<Image>(), "btn_list", false, true);
        } else {
            IconMgr.setIconInImage(mOrderBtn.transform.Find("Image").GetComponent<Image>(), "btn_list_up", false, true);
        }

        onOrderValueChange(refresh);
    }

    /// <summary>
    /// Opens the option handler for a list card. The scroll content is moved so the card's row and
    /// its options fit in the viewport, and bottom padding is added when the row is the last one.
    /// </summary>
    void autoPosition(ComMonsterCard item) {
        List<ComGameButton> options = getCardOption(item);
        int optionCount = options.Count;
        BeanMonster bean = item.bean;
        int groupIndex = 0;
        // Falls back to row 0 if the monster is not found in any row.
        for(int i = 0, iMax = _groups.Count; i < iMax; ++i) {
            if(_groups[i].IndexOf(bean) != -1) {
                groupIndex = i;
                break;
            }
        }

        ScrollView.CellDatum datum = mScrollView.getCellDatumAt(groupIndex);
        float min = datum.minPosition;
        // Each option button takes 55 units plus a 10 margin. For example, 2 options add 120
        // beyond the row's max position, minus the viewport height.
        float max = datum.maxPosition + optionCount * 55 + 10 - mScrollView.viewport.rect.height;
        Vector3 pos = mScrollView.content.localPosition;
        // Clamps the content y into the range max to min, moving to min when above it and to max
        // when below it.
        if(min < pos.y) {
            mScrollView.content.DOLocalMoveY(min, 0.2f);
        }else if(max > pos.y) {
            mScrollView.content.DOLocalMoveY(max, 0.2f);
        }

        // Only the last row gets extra bottom padding tall enough for the options. Other rows
        // remove it, and cells are refreshed only when the padding actually changes.
        if (groupIndex == mScrollView.scrollDelegate.CellCount - 1) {
            if(mScrollView.padding.bottom < (optionCount * 55 + 10)) {
                mScrollView.padding.bottom = optionCount * 55 + 10;
                mScrollView.RefreshCells();
            }
        }else {
            if(mScrollView.padding.bottom > 0) {
                mScrollView.padding.bottom = 0;
                mScrollView.RefreshCells();
            }
        }
        
        // The row component is looked up after any RefreshCells, so the handler attaches to the
        // card that is currently displayed.
        ComMonsterGroupInList group = mScrollView.ComponentForIndex<ComMonsterGroupInList>(groupIndex);
        ComMonsterCardHandler handler = ComMonsterCardHandler.showHandler(group.getCardByBean(bean), options);
    }

    /// <summary>
    /// Tap on a team slot. It does nothing in visit mode. In replace mode the tapped member is
    /// swapped out. Otherwise the tap toggles the option handler.
    /// </summary>
    void onTeamMonsterClick(ComMonsterCard item) {
        if (isVisitMode) {
            return;
        }
        // The incoming monster is the list card still held by the handler from onUseClick. If the
        // replaced monster was leader, the incoming one takes over leadership.
        if (_replaceMode) {
            BeanSavedTeam team = GameUser.inst.modelMonster.getSavedTeam(_lastTeamTab);

            ComMonsterCard current = ComMonsterCardHandler.getInstance().card;
            int leaderId = team.leaderId;

            team.removeMonster(item.bean.id);
            team.addMonster(current.bean.id);
            if(leaderId == item.bean.id) {
                team.leaderId = current.bean.id;
            }
            // Replace mode must be left before redrawing, so the blocking overlays are removed.
            leaveReplaceMode();
            setTeamMonster();
        } else {
            // Tapping the card whose handler is already open closes it and resets the panel to
            // 235.
            if(ComMonsterCardHandler.getInstance().card == item) {
                mTeamContainer.transform.DOLocalMoveY(235, 0.2f);
                ComMonsterCardHandler.closeHandler();
            }else {
                List<ComGameButton> options = getCardOption(item);
                // The third slot raises the whole team panel by the height of the options. For
                // example, 2 options give 235 + 120 = 355.
                if(item.transform.parent.parent == mMonsterContainer3) {
                    mTeamContainer.transform.DOLocalMoveY(options.Count * 55 + 10 + 235, 0.2f);
                }else {
                    mTeamContainer.transform.DOLocalMoveY(235, 0.2f);
                }

                ComMonsterCardHandler handler = ComMonsterCardHandler.showHandler(item, options);
            }
            // Team-slot handlers never need the list's extra bottom padding, so any padding is
            // cleared.
            if(mScrollView.padding.bottom > 0) {
                mScrollView.padding.bottom = 0;
                mScrollView.RefreshCells();
            }
        }
    }

    /// <summary>
    /// Tap on a list card. It does nothing in visit mode and toggles the handler. The team panel is
    /// always returned to its resting y.
    /// </summary>
    public void onMonsterClick(ComMonsterCard item) {
        if(isVisitMode) {
            return;
        }
        if(ComMonsterCardHandler.getInstance().card == item) {
            ComMonsterCardHandler.closeHandler();
            if(mScrollView.padding.bottom > 0) {
                mScrollView.padding.bottom = 0;
                mScrollView.RefreshCells();
            }
        }else {
            autoPosition(item);
        }
        mTeamContainer.transform.DOLocalMoveY(235, 0.2f);
    }

    /// <summary>
    /// Every card gets an Info button. Cards in the team slots also get Remove, and list cards get
    /// Use. Each button is tagged with a tutorial name.
    /// </summary>
    List<ComGameButton> getCardOption(ComMonsterCard item) {
        List<ComGameButton> options = new List<ComGameButton>();
        BeanSavedTeam team = GameUser.inst.modelMonster.getSavedTeam(_lastTeamTab);
        options.Add(ComGameButton.createButton(ComGameButton.BTN_SKIN.BLUE, LangManager.inst.getText("MONSTER_OPTIONS_INFO"), onInfoClick));
        ComTutorialName.setName(options[options.Count - 1].gameObject, "_ui_monster_card_info_", true);
        // Identity check against the slot cards decides the Remove or Use choice.
        if (_teamCards.IndexOf(item) != -1) {
            options.Add(ComGameButton.createButton(ComGameButton.BTN_SKIN.RED, LangManager.inst.getText("MONSTER_OPTIONS_REMOVE"), onRemoveClick));
            ComTutorialName.setName(options[options.Count - 1].gameObject, "red", true);
        }else {
            options.Add(ComGameButton.createButton(ComGameButton.BTN_SKIN.GREEN, LangManager.inst.getText("MONSTER_OPTIONS_USE"), onUseClick));
            ComTutorialName.setName(options[options.Count - 1].gameObject, "_ui_monster_card_use_", true);
        }
        return options;
    }

    /// <summary>
    /// Stores the handler's monster in GameData before opening the detail view, then closes the
    /// handler and resets the layout.
    /// </summary>
    void onInfoClick(GameObject go) {
        GameData.getInst().currentBeanMonster = ComMonsterCardHandler.getInstance().card.bean;
        UIMonsterDetail view = ViewMgr.Open<UIMonsterDetail>();
        mTeamContainer.transform.DOLocalMoveY(235, 0.2f);
        ComMonsterCardHandler.closeHandler();
        if (mScrollView.padding.bottom > 0) {
            mScrollView.padding.bottom = 0;
            mScrollView.RefreshCells();
        }
    }

    /// <summary>
    /// Adds the handler's list monster to the current team. If the team already holds a monster of
    /// the same typeId, that member is swapped out and its leadership passed on.
    /// </summary>
    void onUseClick(GameObject go) {
        ComMonsterCard card = ComMonsterCardHandler.getInstance().card;
        BeanSavedTeam team = GameUser.inst.modelMonster.getSavedTeam(_lastTeamTab);
        // Same-type check against monsterTypeIdList. The matching slot is then found by scanning
        // the team cards in order.
        if(team.monsterTypeIdList.IndexOf(card.bean.typeId) != -1) {
            int leaderId = team.leaderId;
            ComMonsterCard sameTypeCard = null;
            foreach(ComMonsterCard item in _teamCards) {
                if(item.bean.typeId == card.bean.typeId) {
                    sameTypeCard = item;
                    break;
                }
            }
            team.removeMonster(sameTypeCard.bean.id);
            team.addMonster(card.bean.id);
            if(leaderId == sameTypeCard.bean.id) {
                team.leaderId = card.bean.id;
            }
            setTeamMonster();
        }else if(team.monsterIdList.Count < _teamCards.Count) {
            team.addMonster(card.bean.id);
            setTeamMonster();
        }else {
            // A full team with no same-type member waits for the player to tap which slot to
            // replace.
            enterReplaceMode();
        }
    }

    /// <summary>
    /// Removes the handler's monster from the current team, then redraws the team and the list.
    /// </summary>
    void onRemoveClick(GameObject go) {
        BeanSavedTeam team = GameUser.inst.modelMonster.getSavedTeam(_lastTeamTab);
        team.removeMonster(ComMonsterCardHandler.getInstance().card.bean.id);
        setTeamMonster();
    }

    /// <summary>
    /// Makes the handler's monster the leader of the player's current team and redraws.
    /// </summary>
    void onLeaderClick(GameObject go) {
        BeanSavedTeam team = GameUser.inst.modelMonster.getSavedTeam(_lastTeamTab);
        team.leaderId = ComMonsterCardHandler.getInstance().card.bean.id;
        setTeamMonster();
    }

    /// <summary>
    /// Blocks all three slot containers. Tapping the block leaves replace mode, and tapping a slot
    /// is then handled by onTeamMonsterClick.
    /// </summary>
    void enterReplaceMode() {
        ViewMgr.showBlock(mMonsterContainer3.transform, leaveReplaceMode);
        ViewMgr.showBlock(mMonsterContainer1.transform, leaveReplaceMode);
        ViewMgr.showBlock(mMonsterContainer2.transform, leaveReplaceMode);
        _replaceMode = true;
    }

    /// <summary>
    /// Hides the block overlay and also clears any extra list padding that autoPosition added for
    /// the handler.
    /// </summary>
    void leaveReplaceMode() {
        ViewMgr.hideBlock();
        _replaceMode = false;
        if (mScrollView.padding.bottom > 0) {
            mScrollView.padding.bottom = 0;
            mScrollView.RefreshCells();
        }
    }

    /// <summary>
    /// Last drawn spirit id. The icon is only rebuilt when the team's spirit id differs from it.
    /// </summary>
    int _currentSpiritID = -1;
    /// <summary>
    /// Shows the spirit of the current team. Visit mode clamps the tab to at least 1 and reads the
    /// visited team, while the player's own team uses _lastTeamTab.
    /// </summary>
    public void updateSpirit() {
        BeanSavedTeam _currentTeam = isVisitMode ? GameUser.inst.modelVisit.currentBeanVisit.getTeam(lastTab < 1 ? 1 : lastTab) : GameUser.inst.modelMonster.getSavedTeam(_lastTeamTab);
        if(_currentSpiritID != _currentTeam.spiritId) {
            _currentSpiritID = _currentTeam.spiritId;
            // An id that the player's spirit model cannot resolve shows the add placeholder
            // instead of an icon.
            if(GameUser.inst.modelSpirit.getBeanSpirit(_currentSpiritID) == null) {
                mAddSpiritImg.gameObject.SetActive(true);
                mSpiritIcon.gameObject.SetActive(false);
            }else {
                mAddSpiritImg.gameObject.SetActive(false);
                mSpiritIcon.gameObject.SetActive(true);
                IconMgr.setIconInImage(mSpiritIcon, _currentSpiritID, true, true);
            }
        }
    }

    void Update() {

    }

    protected void OnDestroy() {
    }

    /// <summary>
    /// Comparator for team ids. Higher frontAdjust sorts first, so 3 comes before 1, and equal
    /// values fall back to the lower id. _reverse is not applied here.
    /// </summary>
    private int sortTeamMonster(int id1, int id2) {
        BeanMonster monster1 = isVisitMode ? GameUser.inst.modelVisit.currentBeanVisit.monsterMap[id1] : GameUser.inst.modelMonster.getMonster(id1);
        BeanMonster monster2 = isVisitMode ? GameUser.inst.modelVisit.currentBeanVisit.monsterMap[id2] : GameUser.inst.modelMonster.getMonster(id2);
        if(monster1.configMonster.frontAdjust > monster2.configMonster.frontAdjust) {
            return -1;
        }
        if(monster1.configMonster.frontAdjust < monster2.configMonster.frontAdjust) {
            return 1;
        }
        if(id1 < id2) {
            return -1;
        }
        if(id1 > id2) {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Compares star, then level, power, attack, hp and id, in that order. A positive result puts
    /// item1 later. For example, star 5 against star 3 gives 1, reversed to -1, so star 5 is listed
    /// first.
    /// </summary>
    private int sortByRank(BeanMonster item1, BeanMonster item2) {
        int result;
        BeanMonster monster1 = item1;
        BeanMonster monster2 = item2;
        if (monster1.star > monster2.star) {
            result = 1;
        } else if (monster1.star < monster2.star) {
            result = -1;
        } else if (monster1.level > monster2.level) {
            result = 1;
        } else if (monster1.level < monster2.level) {
            result = -1;
        } else if (monster1.powerLevel > monster2.powerLevel) {
            result = 1;
        } else if (monster1.powerLevel < monster2.powerLevel) {
            result = -1;
        } else if (monster1.attack > monster2.attack) {
            result = 1;
        } else if (monster1.attack < monster2.attack) {
            result = -1;
        } else if (monster1.hp > monster2.hp) {
            result = 1;
        } else if (monster1.hp < monster2.hp) {
            result = -1;
        } else if (monster1.id > monster2.id) {
            result = 1;
        } else if (monster1.id < monster2.id) {
            result = -1;
        } else {
            result = 0;
        }
        // Negating one comparison flips the whole order from ascending to descending.
        if (_reverse) result = -result;
        return result;
    }

    /// <summary>
    /// Compares level, then star, power, attack and hp. Without an id step, fully equal monsters
    /// return 0 and keep no guaranteed order under List.Sort.
    /// </summary>
    private int sortByLv(BeanMonster item1, BeanMonster item2) {
        int result;
        BeanMonster monster1 = item1;
        BeanMonster monster2 = item2;
        if (monster1.level > monster2.level) {
            result = 1;
        } else if (monster1.level < monster2.level) {
            result = -1;
        } else if (monster1.star > monster2.star) {
            result = 1;
        } else if (monster1.star < monster2.star) {
            result = -1;
        } else if (monster1.powerLevel > monster2.powerLevel) {
            result = 1;
        } else if (monster1.powerLevel < monster2.powerLevel) {
            result = -1;
        } else if (monster1.attack > monster2.attack) {
            result = 1;
        } else if (monster1.attack < monster2.attack) {
            result = -1;
        } else if (monster1.hp > monster2.hp) {
            result = 1;
        } else if (monster1.hp < monster2.hp) {
            result = -1;
        } else {
            result = 0;
        }
        if (_reverse) result = -result;
        return result;
    }

    /// <summary>
    /// Compares powerLevel, then star, level, attack and hp, with the same _reverse handling as the
    /// other comparators.
    /// </summary>
    private int sortByPower(BeanMonster item1, BeanMonster item2) {
        int result;
        BeanMonster monster1 = item1;
        BeanMonster monster2 = item2;
        if (monster1.powerLevel > monster2.powerLevel) {
            result = 1;
        } else if (monster1.powerLevel < monster2.powerLevel) {
            result = -1;
        } else if (monster1.star > monster2.star) {
            result = 1;
        } else if (monster1.star < monster2.star) {
            result = -1;
        } else if (monster1.level > monster2.level) {
            result = 1;
        } else if (monster1.level < monster2.level) {
            result = -1;
        } else if (monster1.attack > monster2.attack) {
            result = 1;
        } else if (monster1.attack < monster2.attack) {
            result = -1;
        } else if (monster1.hp > monster2.hp) {
            result = 1;
        } else if (monster1.hp < monster2.hp) {
            result = -1;
        } else {
            result = 0;
        }
        if (_reverse) result = -result;
        return result;
    }

    /// <summary>
    /// Compares attack first, then star, level, powerLevel and hp. TYPE_ORDER has no key for it.
    /// </summary>
    private int sortByAtk(BeanMonster item1, BeanMonster item2) {
        int result;
        BeanMonster monster1 = item1;
        BeanMonster monster2 = item2;
        if (monster1.attack > monster2.attack) {
            result = 1;
        } else if (monster1.attack < monster2.attack) {
            result = -1;
        } else if (monster1.star > monster2.star) {
            result = 1;
        } else if (monster1.star < monster2.star) {
            result = -1;
        } else if (monster1.level > monster2.level) {
            result = 1;
        } else if (monster1.level < monster2.level) {
            result = -1;
        } else if (monster1.powerLevel > monster2.powerLevel) {
            result = 1;
        } else if (monster1.powerLevel < monster2.powerLevel) {
            result = -1;
        } else if (monster1.hp > monster2.hp) {
            result = 1;
        } else if (monster1.hp < monster2.hp) {
            result = -1;
        } else {
            result = 0;
        }
        if (_reverse) result = -result;
        return result;
    }

    /// <summary>
    /// Compares hp first, then star, level, powerLevel and attack. TYPE_ORDER has no key for it.
    /// </summary>
    private int sortByHp(BeanMonster item1, BeanMonster item2) {
        int result;
        BeanMonster monster1 = item1;
        BeanMonster monster2 = item2;
        if (monster1.hp > monster2.hp) {
            result = 1;
        } else if (monster1.hp < monster2.hp) {
            result = -1;
        } else if (monster1.star > monster2.star) {
            result = 1;
        } else if (monster1.star < monster2.star) {
            result = -1;
        } else if (monster1.level > monster2.level) {
            result = 1;
        } else if (monster1.level < monster2.level) {
            result = -1;
        } else if (monster1.powerLevel > monster2.powerLevel) {
            result = 1;
        } else if (monster1.powerLevel < monster2.powerLevel) {
            result = -1;
        } else if (monster1.attack > monster2.attack) {
            result = 1;
        } else if (monster1.attack < monster2.attack) {
            result = -1;
        } else {
            result = 0;
        }
        if (_reverse) result = -result;
        return result;
    }

    /// <summary>
    /// Picks an id from the player's own data. It takes the first member of the current team below
    /// its max limit level, then the first such monster in the filtered and sorted list, and
    /// finally the first monster in the list.
    /// </summary>
    public int getMosterToFeed() {
        int team = _lastTeamTab;
        // A tab of -1, meaning none chosen yet, falls back to team 1.
        if (team <= 0) {
            team = 1;
        }
        ModelMonster model_monster = GameUser.inst.modelMonster;
        BeanSavedTeam t = GameUser.inst.modelMonster.getSavedTeam(team);
        // Ids the model cannot resolve are skipped.
        foreach (int id in t.monsterIdList) {
            BeanMonster m = model_monster.getMonster(id);
            if (m != null && !m.isMaxLimitLevel()) {
                return id;
            }
        }

        // This uses the list as currently filtered and sorted, so the filter and order affect the
        // pick.
        foreach (BeanMonster monster in _list) {
            if (!monster.isMaxLimitLevel()) {
                return monster.id;
            }
        }
        return _list[0].id;
    }

    /// <summary>
    /// Picks an id from the player's own data. Any monster of typeId 3635 comes first, then the
    /// first resolvable member of the current team, then of teams 1 to 3 in order, and finally the
    /// first listed monster.
    /// </summary>
    public int getMosterToEquip() {
        int team = _lastTeamTab;
        if (team <= 0) {
            team = 1;
        }
        List<int> all = new List<int>();
        
        ModelMonster model_monster = GameUser.inst.modelMonster;
        
        // Scans every owned monster, not just the team, and returns on the first match.
        foreach(BeanMonster bean in model_monster.allMap.Values)
        {
            if(bean.typeId == 3635)
            {
                return bean.id;
            }
        }

        BeanSavedTeam t = GameUser.inst.modelMonster.getSavedTeam(team);
        foreach (int id in t.monsterIdList) {
            BeanMonster m = model_monster.getMonster(id);
            if (m != null) {
                return id;
            }
        }
        // Team 1 to 3 are searched in number order, so team 1 wins when the current team is empty.
        for (int i = 1; i <= 3; i++) {
            t = GameUser.inst.modelMonster.getSavedTeam(i);
            foreach (int id in t.monsterIdList) {
                BeanMonster m = model_monster.getMonster(id);
                if (m != null) {
                    return id;
                }
            }
        }
        // Last fallback: the first monster of the filtered and sorted list.
        return _list[0].id;
    }

    /// <summary>
    /// Reads and writes the tab memory for the current mode, so both tab fields persist across
    /// instances.
    /// </summary>
    public int lastTab
    {
        get
        {
            if (isVisitMode)
            {
                return _lastTeamTabVisit;
            }else
            {
                return _lastTeamTab;
            }
        }

        set
        {
            if (isVisitMode)
            {
                _lastTeamTabVisit = value;
            }
            else
            {
                _lastTeamTab = value;
            }
        }
    }

    /// <summary>
    /// Selected tab of this instance. It is null until OnStarted creates and selects a tab.
    /// </summary>
    public ComTabButtonTeam currentTab
    {
        get
        {
            return _currentTab;
        }

        set
        {
            _currentTab = value;
        }
    }
}

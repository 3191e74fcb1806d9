/*
 * Builds the pre-battle team screen. The player picks up to three monsters for one of three saved
 * teams, sets a leader and a spirit, and then starts the battle type held in GameData's
 * battleStatus. OnStarted builds the monster list, the team cards, the filter and order popups and
 * the team tabs. After that, onTabClick and setTeamMonster load the chosen saved team, and
 * refreshList fills the scroll view with every filtered monster that is not already in that team.
 * Card taps open a handler of option buttons (info, use, remove); the use path can switch the
 * screen into a replace mode. The team is saved on any button click and again when the view
 * closes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UIPopupPreBattle : BaseUIPopupPreBattleView, IBackground, IForward, IUniqueLayer
{
	/// <summary>
	/// In NORMAL_MODE a team card tap toggles the option handler. In LEADER_MODE the next team card
	/// tap makes that monster the leader. In REPLACE_MODE the next team card tap swaps that member
	/// for the monster whose card the handler currently holds.
	/// </summary>
	private enum MODE{NORMAL_MODE, LEADER_MODE, REPLACE_MODE};
	//list filter
	private List<string> TYPE_FILTER = new List<string>(){"all", "Fire", "Water", "Grass", "Electric", "Stone"};
	/// <summary>
	/// These keys must match the cases in onOrderChange's switch; each one also forms the label key
	/// "MONSTER_ORDER_TYPE_" plus the key in upper case.
	/// </summary>
	private List<string> TYPE_ORDER = new List<string>(){"rank", "power", "lv"};
	private ComMonsterTopBar _topbar;
	/// <summary>
	/// When true, every list comparator negates its result. OnStarted toggles it once through
	/// reverse(false), so the list starts out with a true value.
	/// </summary>
	private bool _reverse;
	/// <summary>
	/// Every owned monster, rebuilt from modelMonster.allMap in OnStarted and in onAppear.
	/// </summary>
	private List<BeanMonster> _all;
	/// <summary>
	/// _all narrowed by the type filter and sorted by the chosen order; refreshList then drops team
	/// members from it.
	/// </summary>
	private List<BeanMonster> _list;
	/// <summary>
	/// Rows of up to five monsters for the scroll view. The delegate built in OnStarted holds this
	/// same list instance, so it is only cleared and refilled, never replaced.
	/// </summary>
	private List<List<BeanMonster>> _groups;
	/// <summary>
	/// Stays false until the popups have been given their data, so popup callbacks fired during
	/// setup do not filter or sort a _list that does not exist yet.
	/// </summary>
	private bool _ready;
	//team
	private MODE _currentMode;
	/// <summary>
	/// Static scroll offset; OnStarted applies it to the content's y position only when it is
	/// greater than zero.
	/// </summary>
	private static float _lasIndex;
	private ComTabButtonTeam _currentTab;
	private List<ComMonsterCard> _teamCards;
	private BeanSavedTeam _currentTeam;
	/// <summary>
	/// Spirit id last drawn by updateSpirit; starting at -1 means a team whose spiritId is -1
	/// leaves the spirit widgets untouched on the first call.
	/// </summary>
	private int _currentSpiritID = -1;

	/// <summary>
	/// Shows the view again after onDisappear. It rebuilds _all and reapplies the current type
	/// filter, because the owned monsters may have changed while hidden.
	/// </summary>
	public void onAppear()
	{
		gameObject.SetActive(true);
		mScrollView.gameObject.SetActive(true);
		for(int i=0; i<_teamCards.Count; ++i)
		{
			_teamCards[i].gameObject.SetActive(true);
		}
		if(_all == null){
			_all = new List<BeanMonster>();
		}else{
			_all.Clear();
		}
		foreach(BeanMonster monster in GameUser.inst.modelMonster.allMap.Values)
		{
			_all.Add(monster);
		}
		_list = _all.FindAll(delegate(BeanMonster obj)
		                     {
			string filter = (string) mTypeFilter.currentData.data;
			return filter == TYPE_FILTER[0] || filter == obj.configMonster.monsterType;
		});
		// Sorts without refreshing, because setTeamMonster below reloads the team for _lastTeamTab
		// and calls refreshList itself.
		onOrderChange(false);
		setTeamMonster();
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
		//top bar
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform, null);
		
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
        ComTutorialName.setName(mBattleBtn.gameObject,"_prebattle_battle_",true);
        ComTutorialName.setName(mLeaderBtn.gameObject,"_prebattle_leader_",true);
        ComTutorialName.setName(mSpiritBtn.gameObject,"_prebattle_spirit_",true);
	}
	
	/// <summary>
	/// The current team is saved before the click is dispatched, so every button, back included,
	/// stores the edits.
	/// </summary>
	protected override void OnButtonClick(GameObject go)
	{
		GameUser.inst.modelMonster.saveTeam(GameData.getInst().battleStatus.currentTeam.teamType);
		if(go == _topbar.backBtn.gameObject)
		{
			if(ViewMgr.Exist<UINormalWorldMap>()){
				ViewMgr.Get<UINormalWorldMap>().resume();
			}
			ViewMgr.Close<UIPopupPreBattle>();
		}
		else if(go == mOrderBtn.gameObject)
		{
			reverse();
		}
		else if(go == mBattleBtn.gameObject)
		{
            // checkLeader runs first, and a team whose leaderId is still zero or less gets a
            // prompt instead of a battle.
            _currentTeam.checkLeader();
            if (_currentTeam.leaderId <= 0)
            {
                UIInfoPanel.show(LangManager.inst.getText("TEAM_SET_LEADER_TITLE"), LangManager.inst.getText("TEAM_SET_LEADER_BODY"), LangManager.inst.getText("BTN_OK"), null);
                return;
            }
			// A nonzero maintenanceTime blocks every battle type. The remaining milliseconds are
			// shown as whole minutes; for example 150000 ms gives 150000/1000/60 = 2 by integer
			// division.
			if(GameUser.inst.maintenanceTime != 0){
				long timeLeft = GameUser.inst.maintenanceTime - RpcProxy.inst.getServerTimeMS();
				int min = (int)(timeLeft / 1000 / 60);
				UIInfoPanel.show(LangManager.inst.getText("MAINTENANCE_TITLE"), LangManager.inst.getText("MAINTENANCE_BATTLE", min), LangManager.inst.getText("BTN_OK"), null);
				return;
			}
			GameBattleStatus battleStatus = GameData.getInst().battleStatus;
			// Types 1, 2 and 5 check a cost, subtract it and then start the battle; types 3 and 4
			// start without any cost check.
			switch(battleStatus.currentTeam.teamType){
			case 1:
				List<PB.PropertyItemBean> costs = battleStatus.missionBean.costs;
				if(GameUser.inst.property.isEnough(costs))
				{
					GameUser.inst.property.sub(costs, ItemPurpose.PVE);
					BattleHelper.startPVEBattle(battleStatus.mapId, battleStatus.missionId, GameBattleStatus.getCampaignDifficult());
				}
				else
				{
					UIInfoPanel.show(
						LangManager.inst.getText("NO_TICKET_TITLE"),
						LangManager.inst.getText("NO_TICKET_DESC"),
						LangManager.inst.getText("BTN_GO_TO_SHOP"),gotoShop, 
						false,null, LangManager.inst.getText("BTN_CANCEL"));
				}
				break;
			case 2:
				// Needs at least one of property 6 and spends exactly one.
				if(GameUser.inst.property.getCount(6) > 0){
					GameUser.inst.property.sub(6, 1, ItemPurpose.PVP);
				    BattleHelper.startPVPBattle();
				}else{
					UIInfoPanel.show(
						LangManager.inst.getText("NO_CHALLENGE_TICKET_TITLE"),
						LangManager.inst.getText("NO_CHALLENGE_TICKET_DESC"),
						LangManager.inst.getText("BTN_OK"),null);
				}
				break;
			case 3:
				BattleHelper.startDungeonBattle(battleStatus.dungeonBean.dungeonId, battleStatus.dungeonBean.level);
				break;
			case 4:
				BattleHelper.startExpeditionBattle(battleStatus.expeditionLevel);
				break;
			case 5:
				if(GameUser.inst.property.isEnough(battleStatus.towerLevelConfig.cost))
				{
					GameUser.inst.property.sub(battleStatus.towerLevelConfig.cost, ItemPurpose.TOWER);
					BattleHelper.startTowerBattle(battleStatus.towerId, battleStatus.towerLevel, battleStatus.isTowerRepeat);
				}else{
					UIInfoPanel.show(
						LangManager.inst.getText("NO_CHALLENGE_TICKET_TITLE"),
						LangManager.inst.getText("NO_CHALLENGE_TICKET_DESC"),
						LangManager.inst.getText("BTN_OK"),null);
				}
				break;
			}
		}
		else if(go == mSpiritBtn.gameObject)
		{
			UINormalSpirit view = ViewMgr.Open<UINormalSpirit>();
			// The spirit view receives the static _lastTeamTab, the team slot currently on show.
			view.setTeam(_lastTeamTab);
		}
		else if(go == mLeaderBtn.gameObject)
		{
			enterLeaderMode();	
		}
	}

	private void gotoShop()
	{
		// Preselects a shop tab for the "go to shop" button in the mission ticket prompt.
		UINormalShop.defaultTabIndex = IconMgr.getTabIndex(1);
		ViewMgr.Open<UINormalShop>();
	}
	
	/// <summary>
	/// Clicking the tab that is already selected does nothing. Otherwise the old tab is deselected,
	/// and the tab's data, its team number 1 to 3, is loaded as the current team before the spirit
	/// icon is refreshed.
	/// </summary>
	private void onTabClick(GameObject go){
		ComTabButtonTeam tab = go.GetComponent<ComTabButtonTeam>();
		if(_currentTab == tab)return;
		if(_currentTab != null)_currentTab.selected = false;
		_currentTab = tab;
		_currentTab.selected = true;
		setTeamMonster((int)_currentTab.data);
		updateSpirit();
	}

	/// <summary>
	/// Static, so the last team slot chosen is kept across openings of this view.
	/// </summary>
	private static int _lastTeamTab = -1;
	/// <summary>
	/// A teamType of -1 keeps _lastTeamTab; any other value becomes the new slot and is passed to
	/// changeTeam. The method reloads _currentTeam, fills the three cards, resets the team panel
	/// and handler, updates the buttons and rebuilds the list.
	/// </summary>
	private void setTeamMonster(int teamType = -1)
	{
		if(teamType != -1){
			_lastTeamTab = teamType;
			GameData.getInst().battleStatus.currentTeam.changeTeam(_lastTeamTab);
		}
		ModelMonster mm = GameUser.inst.modelMonster;
		_currentTeam = GameUser.inst.modelMonster.getSavedTeam(_lastTeamTab);
		// Sorts the saved id list in place, so card order and the stored order follow
		// sortTeamMonster.
		_currentTeam.monsterIdList.Sort(sortTeamMonster);


		// Cards past the team size are cleared with a null bean and no click callback, and only
		// the leader's card shows the leader icon.
		for(int i=0; i<_teamCards.Count; ++i)
		{
			if(i < _currentTeam.monsterIdList.Count){
				BeanMonster bean = mm.getMonster(_currentTeam.monsterIdList[i]);
				_teamCards[i].setBeanMonster(bean, onTeamMonsterClick);
				_teamCards[i].leaderIcon.gameObject.SetActive(bean.id == _currentTeam.leaderId);
			}else{
				_teamCards[i].setBeanMonster(null, null);
			}
		}
		// 235 is the resting y of the team panel; onTeamMonsterClick raises it above 235 to make
		// room for handler buttons.
		mTeamContainer.transform.DOLocalMoveY(235f, 0.2f);
		
		ComMonsterCardHandler.closeHandler();

        // Choosing a leader needs at least one member. Battle needs more than two, so with three
        // cards only a full team can fight.
        if (_currentTeam.monsterIdList.Count > 0)
        {
            ViewMgr.setButtonEnabled(mLeaderBtn, true);
			if(_currentTeam.monsterIdList.Count > 2){
            	ViewMgr.setButtonEnabled(mBattleBtn, true);
			}else{
				ViewMgr.setButtonEnabled(mBattleBtn, false);
			}
        }
        else
        {
            ViewMgr.setButtonEnabled(mLeaderBtn, false);
            ViewMgr.setButtonEnabled(mBattleBtn, false);
        }

		refreshList();
	}

	/// <summary>
	/// Rebuilds _groups from _list, skipping monsters whose id is already in _currentTeam, then
	/// asks the scroll view to redraw its cells.
	/// </summary>
	private void refreshList(){
		_groups.Clear();
		if(_currentTeam == null)
			_currentTeam = GameUser.inst.modelMonster.getSavedTeam(GameData.getInst().battleStatus.currentTeam.team.teamSlot);
		List<BeanMonster> filters = _list.FindAll(delegate(BeanMonster obj) 
		                                         {
			return _currentTeam.monsterIdList.IndexOf(obj.id) == -1;
		});
		// Row boundaries come from the index modulo five; for example 12 remaining monsters give
		// rows of 5, 5 and 2.
		for(int i=0; i<filters.Count; ++i)
		{
			if(i%5 == 0){
				_groups.Add(new List<BeanMonster>(5));
			}
			_groups[_groups.Count - 1].Add(filters[i]);
		}
		mScrollView.RefreshCells();
	}
	
	protected override void OnStarted()
	{
		_currentMode = MODE.NORMAL_MODE;
		//setBackground, Overlay
		SetBackgroundOverlay("monsterList_bg");
		//monster list
		_all = new List<BeanMonster>();
		foreach(BeanMonster monster in GameUser.inst.modelMonster.allMap.Values)
		{
			_all.Add(monster);
		}
		_groups = new List<List<BeanMonster>>();
		// The delegate is handed _groups itself, so later changes to _groups show up after
		// RefreshCells.
		mScrollView.scrollDelegate = new ModelListScrollDelegate<List<BeanMonster>, ComMonsterGroupInList>(_groups, 205, this);
		mScrollView.revertSibling = true;
		mScrollView.padding.top = 10;
		//monster team
		_teamCards = new List<ComMonsterCard>();
		// Three team cards, one in each of the containers monsterContainer1 to monsterContainer3
		// under contents/leftBg/mask/teamContainer.
		for(int i=0; i<3; ++i)
		{
			ComMonsterCard card = ViewMgr.addComponentToContainer<ComMonsterCard>(transform.Find("contents/leftBg/mask/teamContainer/monsterContainer"+(i+1)+"/container"), null);
			card.transform.localPosition = new Vector3(0,0);
			card.setBeanMonster(null, null);
			_teamCards.Add(card);
		}
		GameBattleStatus battleStatus = GameData.getInst().battleStatus;
		// Sets the cost shown on the battle button. Mission battles read the entry with id 1 from
		// the mission costs and also show the mission title; every other type shows 1.
		switch(battleStatus.currentTeam.teamType){
		case 1:
			foreach(PB.PropertyItemBean item in GameData.getInst().battleStatus.missionBean.costs)
			{
				if(item.id == 1){
					mNumberTxt.text = item.count.ToString();
					break;
				}
			}
			//topbar
			_topbar.titleTxt.text = LangManager.inst.getText("MISSION_"+GameData.getInst().battleStatus.missionBean.mapID + "_" + GameData.getInst().battleStatus.missionBean.id);
			_topbar.titleTxt.gameObject.SetActive(true);
			break;
		case 2:
			mNumberTxt.text = "1";
			break;
		case 3:
			mNumberTxt.text = "1";
			break;
		case 4:
			mNumberTxt.text = "1";
			break;
		case 5:
			mNumberTxt.text = "1";
			break;
		}
		IconMgr.setIconInImage(mCostIconImg, IconMgr.getKeyIconByTeamType(battleStatus.currentTeam.teamType), false, true);
        mLabelTxt.text = LangManager.inst.getText("PRE_BATTLE_BATTLE_BTN");
		ViewMgr.setButtonLabel(mLeaderBtn, LangManager.inst.getText("PRE_BATTLE_LEADER_BTN"));
		mMonsterLabel.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_LABEL");
		mTesamLabel.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_TEAM_LABEL");
		ModelMonster model = GameUser.inst.modelMonster;
		// Shown as owned count over capacity, for example "37/50".
		mCountTxt.text = model.allMap.Values.Count + "/" + model.monsterCapacity;
        //Type & Order
        List<PopupListData> typeData = new List<PopupListData>();
        for (int i = 0; i < TYPE_FILTER.Count; ++i)
        {
            PopupListData data = new PopupListData();
            data.index = i;
            data.label = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + TYPE_FILTER[i].ToUpper());
            data.data = TYPE_FILTER[i];
            typeData.Add(data);
        }
        // The callback reruns the filter and then the sort; each of those two calls ends in
        // refreshList.
        mTypeFilter.setData(typeData, delegate(PopupListData obj)
                          {
			if (_ready)
			{
				onFilterChange();
				onOrderChange();
			}
		}, 0);

        List<PopupListData> sortData = new List<PopupListData>();
        for (int i = 0; i < TYPE_ORDER.Count; ++i)
        {
            PopupListData data = new PopupListData();
            data.index = i;
            data.label = LangManager.inst.getText("MONSTER_ORDER_TYPE_" + TYPE_ORDER[i].ToUpper());
            data.data = TYPE_ORDER[i];
            sortData.Add(data);
        }
        mOrderList.setData(sortData, delegate(PopupListData obj)
              {
			if (_ready)
			{
				onOrderChange();
			}
		}, 0);
        //refresh
        _ready = true;
		// The initial filter runs only after _ready is set, so it reads the popup's first entry,
		// index 0.
		_list = _all.FindAll(delegate(BeanMonster obj) 
		                     {
			string filter = (string) mTypeFilter.currentData.data;
			return filter == TYPE_FILTER[0] || filter == obj.configMonster.monsterType;
		});
		// Toggles _reverse from false to true, sets the arrow and sorts without a refresh; the tab
		// click below does the first refresh.
		reverse(false);
		// Creates tabs numbered 1 to 3. If the battle status has team slot -1, only the first tab
		// is clicked, since _currentTab is null only then; otherwise the tab whose number equals
		// the slot is clicked.
		for(int i=0, max=3; i<max; ++i){
			ComTabButtonTeam team = ViewMgr.addComponentToContainer<ComTabButtonTeam>(mTeamTabContainer, null);
			team.data = i+1;
			team.label.text = (i+1).ToString();
			EventTriggerListener.Get(team.gameObject).onClick = onTabClick;

			// Read again on every pass, because a tab click may call changeTeam on that same team
			// object.
			_lastTeamTab = GameData.getInst().battleStatus.currentTeam.team.teamSlot;
			
			if(_lastTeamTab == -1){
				if(_currentTab == null){
					onTabClick(team.gameObject);
				}
			}else if(_lastTeamTab == (int)team.data){
				onTabClick(team.gameObject);
			}
		}

		if(_lasIndex > 0)
		{
			Vector2 pos = mScrollView.content.localPosition;
			pos.y = _lasIndex;
			mScrollView.content.localPosition = pos;
		}

		updateSpirit();
	}

    /// <summary>
    /// Rebuilds _list from _all with the current filter; the sort order is not reapplied here.
    /// </summary>
    private void onFilterChange()
    {
        _list = _all.FindAll(delegate(BeanMonster obj)
                                {
			string filter = (string)mTypeFilter.currentData.data;
			return filter == TYPE_FILTER[0] || filter == obj.configMonster.monsterType;
		});
        refreshList();
    }

    /// <summary>
    /// Sorts _list in place with the comparator named by the order popup. An order value that
    /// matches no case leaves the list unsorted.
    /// </summary>
    private void onOrderChange(bool refresh = true)
    {
        string order = (string)mOrderList.currentData.data;
        switch (order)
        {
            case "rank":
                _list.Sort(sortByRank);
                break;
            case "power":
                _list.Sort(sortByPower);
                break;
            case "lv":
                _list.Sort(sortByLv);
                break;
            case "atk":
                _list.Sort(sortByAtk);
                break;
            case "hp":
                _list.Sort(sortByHp);
                break;
        }
        if (refresh)
            refreshList();
    }
	
	/// <summary>
	/// Each call toggles the direction. The arrow image sits at 0 degrees when _reverse is true and
	/// at 180 degrees when it is false.
	/// </summary>
	private void reverse(bool refresh = true)
	{
		_reverse = !_reverse;
		if(_reverse){
			mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}else{
			mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
		}
		onOrderChange(refresh);
	}

	/// <summary>
	/// Scrolls the list so the tapped card's row and the handler buttons below it are both visible,
	/// then opens the handler on the card in that row.
	/// </summary>
	private void autoPosition(ComMonsterCard item){
		List<ComGameButton> options = getCardOption(item);
		int option = options.Count;
		BeanMonster bean = item.bean;
		int index = 0;
		// Finds the row that holds the bean; if none does, the index stays at row 0.
		for(int i=0; i<_groups.Count; ++i){
			if(_groups[i].IndexOf(bean) != -1){
				index = i;
				break;
			}
		}
		ScrollView.CellDatum datum = mScrollView.getCellDatumAt(index);
		float normalMinPos = datum.minPosition;
		// The handler needs 55 per option plus 10. With two options this adds 120 to the row's
		// maximum position before the viewport height is subtracted, giving the lowest offset at
		// which the buttons still fit.
		float normalMaxPos = datum.maxPosition + option * 55 + 10 - mScrollView.viewport.rect.height;
		Vector3 cur = mScrollView.content.localPosition;
		// Scrolls up to the row's top if the content is past it, or down far enough for the
		// buttons; otherwise the content is left where it is.
		if(normalMinPos < cur.y){
			mScrollView.content.DOLocalMoveY(normalMinPos, 0.2f);
		}else if(normalMaxPos > cur.y){
			mScrollView.content.DOLocalMoveY(normalMaxPos, 0.2f);
		}
		// Only the last row gets extra bottom padding for the buttons; any other row clears
		// padding left over from an earlier tap.
		if(index == mScrollView.scrollDelegate.CellCount - 1){
			if(mScrollView.padding.bottom < option * 55 + 10){
				mScrollView.padding.bottom = option * 55 + 10;
				mScrollView.RefreshCells();
			}
		}else if(mScrollView.padding.bottom > 0){
			mScrollView.padding.bottom = 0;
			mScrollView.RefreshCells();
		}

		ComMonsterGroupInList group = mScrollView.ComponentForIndex<ComMonsterGroupInList>(index);
		ComMonsterCardHandler handler = ComMonsterCardHandler.showHandler(group.getCardByBean(bean), options);
	}

	/// <summary>
	/// current is read before the switch because REPLACE_MODE needs the list card held by the
	/// handler, the one chosen by Use.
	/// </summary>
	private void onTeamMonsterClick(ComMonsterCard item)
	{
		ComMonsterCard current = ComMonsterCardHandler.getInstance().card;
		switch(_currentMode){
		case MODE.NORMAL_MODE:
			if(ComMonsterCardHandler.getInstance().card == item){
				mTeamContainer.transform.DOLocalMoveY(235f, 0.2f);
				ComMonsterCardHandler.closeHandler();
			}else{
				List<ComGameButton> options = getCardOption(item);
				// Only the card in the third container raises the team panel, by the same 55 per
				// option plus 10 used in autoPosition, so the handler buttons below it stay in
				// view.
				if(item.transform.parent.parent == mMonsterContainer3){
					mTeamContainer.transform.DOLocalMoveY(options.Count * 55 + 10 + 235, 0.2f);	
				}else{
					mTeamContainer.transform.DOLocalMoveY(235f, 0.2f);
				}
				ComMonsterCardHandler handler = ComMonsterCardHandler.showHandler(item, options);
			}
			if(mScrollView.padding.bottom > 0){
				mScrollView.padding.bottom = 0;
				mScrollView.RefreshCells();
			}
			break;
		case MODE.LEADER_MODE:
			_currentTeam.leaderId = item.bean.id;
			leaveLeaderMode();
			setTeamMonster();
			break;
		// Swaps the clicked member for the handler's monster; if the removed member was the
		// leader, the new monster takes over as leader.
		case MODE.REPLACE_MODE:
			int leaderId = _currentTeam.leaderId;
			_currentTeam.removeMonster(item.bean.id);
			_currentTeam.addMonster(current.bean.id);
			if(leaderId == item.bean.id)
			{
				_currentTeam.leaderId = current.bean.id;
			}
			
			leaveReplaceMode();
			setTeamMonster();
			break;
		}
	}

	public void onMonsterClick(ComMonsterCard item)
	{	
		// A second tap on the same list card closes the handler and drops any extra bottom
		// padding. The team panel is reset to 235 in both cases.
		if(ComMonsterCardHandler.getInstance().card == item){
			ComMonsterCardHandler.closeHandler();
			if(mScrollView.padding.bottom > 0){
				mScrollView.padding.bottom = 0;
				mScrollView.RefreshCells();
			}
		}else{
			autoPosition(item);
		}
		mTeamContainer.transform.DOLocalMoveY(235f, 0.2f);
	}

	/// <summary>
	/// Info is always first. Team cards get Remove; list cards get Use, and the handler's height
	/// depends on this count.
	/// </summary>
	private List<ComGameButton> getCardOption(ComMonsterCard item){
		List<ComGameButton> options = new List<ComGameButton>();
		options.Add(ComGameButton.createButton(ComGameButton.BTN_SKIN.BLUE, LangManager.inst.getText("MONSTER_OPTIONS_INFO"), onInfoClick));
        ComTutorialName.setName(options[options.Count - 1].gameObject, "_ui_monster_card_info_", true);
		if(_teamCards.IndexOf(item) != -1){
			options.Add(ComGameButton.createButton(ComGameButton.BTN_SKIN.RED, LangManager.inst.getText("MONSTER_OPTIONS_REMOVE"), onRemoveClick));
            ComTutorialName.setName(options[options.Count - 1].gameObject, string.Empty, true);
		}else{
			options.Add(ComGameButton.createButton(ComGameButton.BTN_SKIN.GREEN, LangManager.inst.getText("MONSTER_OPTIONS_USE"), onUseClick));
            ComTutorialName.setName(options[options.Count - 1].gameObject, "_ui_monster_card_use_", true);
		}
		return options;
	}

	/// <summary>
	/// Opens the summary view for the config of the monster on the handler's card.
	/// </summary>
	private void onSummaryClick(GameObject go){
		ConfigMonster config = ComMonsterCardHandler.getInstance().card.bean.configMonster;
		ViewMgr.Open<UIPopupMonsterSummary>().setConfig(config);
	}

	private void onInfoClick(GameObject go)
	{
		GameData.getInst().currentBeanMonster = ComMonsterCardHandler.getInstance().card.bean;
		UIMonsterDetail view = ViewMgr.Open<UIMonsterDetail>();
		ViewMgr.Close<UINormalMonsterList>();
		mTeamContainer.transform.DOLocalMoveY(235f, 0.2f);
		ComMonsterCardHandler.closeHandler();
	}

	private void onUseClick(GameObject go)
	{
		ComMonsterCard item = ComMonsterCardHandler.getInstance().card;
		// A team may hold only one monster of each typeId. A list monster of a type already in the
		// team replaces that member and inherits leadership if the member led.
		if(_currentTeam.monsterTypeIdList.IndexOf(item.bean.typeId) != -1){
			int leaderId = _currentTeam.leaderId;
			ComMonsterCard existCard = null;
			foreach(ComMonsterCard card in _teamCards)
			{
				if(card.bean.typeId == item.bean.typeId){
					existCard = card;
					break;
				}
			}
			_currentTeam.removeMonster(existCard.bean.id);
			_currentTeam.addMonster(item.bean.id);
			if(leaderId == existCard.bean.id)
			{
				_currentTeam.leaderId = item.bean.id;
			}
			
			setTeamMonster();
		}else if(_currentTeam.monsterIdList.Count < _teamCards.Count){
			_currentTeam.addMonster(item.bean.id);
			setTeamMonster();
		}else{
			enterReplaceMode();
		}
	}

	/// <summary>
	/// Removes the handler's monster from the team; setTeamMonster then closes the handler and puts
	/// the monster back in the list.
	/// </summary>
	private void onRemoveClick(GameObject go)
	{
		_currentTeam.removeMonster(ComMonsterCardHandler.getInstance().card.bean.id);
		setTeamMonster();
	}
	
	/// <summary>
	/// Makes the handler's monster the leader and redraws the team.
	/// </summary>
	private void onLeaderClick(GameObject go)
	{
		_currentTeam.leaderId = ComMonsterCardHandler.getInstance().card.bean.id;
		setTeamMonster();
	}

	/// <summary>
	/// Calls showBlock on all three team containers, with leaveReplaceMode as the callback, before
	/// switching modes.
	/// </summary>
	private void enterReplaceMode()
	{
		ViewMgr.showBlock(mMonsterContainer3.transform, leaveReplaceMode);
		ViewMgr.showBlock(mMonsterContainer1.transform, leaveReplaceMode);
		ViewMgr.showBlock(mMonsterContainer2.transform, leaveReplaceMode);
		_currentMode = MODE.REPLACE_MODE;
	}

	private void leaveReplaceMode()
	{
		ViewMgr.hideBlock();
		_currentMode = MODE.NORMAL_MODE;
	}
	
	private void enterLeaderMode()
	{
		ComMonsterCardHandler.closeHandler();
		// Snaps the team panel to 235 at once, without a tween, so the three containers are in
		// place when the blocks are shown.
		Vector3 pos = mTeamContainer.transform.localPosition;
		pos.y = 235;
		mTeamContainer.transform.localPosition = pos;
		ViewMgr.showBlock(mMonsterContainer3.transform, leaveLeaderMode);
		ViewMgr.showBlock(mMonsterContainer1.transform, leaveLeaderMode);
		ViewMgr.showBlock(mMonsterContainer2.transform, leaveLeaderMode);
		_currentMode = MODE.LEADER_MODE;
	}
	
	private void leaveLeaderMode()
	{
		ViewMgr.hideBlock();
		_currentMode = MODE.NORMAL_MODE;
	}

	/// <summary>
	/// Redraws only when the team's spiritId differs from the cached one. An id with no BeanSpirit
	/// shows the add image; otherwise the spirit icon is set from that id.
	/// </summary>
	public void updateSpirit(){
		if(_currentSpiritID != _currentTeam.spiritId){
			_currentSpiritID = _currentTeam.spiritId;
			if(GameUser.inst.modelSpirit.getBeanSpirit(_currentSpiritID) == null){
				mAddSpiritImg.gameObject.SetActive(true);
				mSpiritIcon.gameObject.SetActive(false);
			}else{
				mAddSpiritImg.gameObject.SetActive(false);
				mSpiritIcon.gameObject.SetActive(true);
				IconMgr.setIconInImage(mSpiritIcon, _currentSpiritID, true, true);
			}
		}
	}

	private void Update(){
	}

	protected void OnDestroy()
	{
	}

    /// <summary>
    /// Saves the current battle team type once more, so edits are kept even when the view closes
    /// without a button click.
    /// </summary>
    protected override void OnClosed()
    {
        GameUser.inst.modelMonster.saveTeam(GameData.getInst().battleStatus.currentTeam.teamType);
    }

	//sort
	private int sortTeamMonster(int id1, int id2)
	{
		ModelMonster mm = GameUser.inst.modelMonster;
		BeanMonster item1 = mm.getMonster(id1);
		BeanMonster item2 = mm.getMonster(id2);
		// Higher frontAdjust comes first, and ties go to the lower id. For example, frontAdjust
		// values 2, 5 and 5 with ids 9, 4 and 3 give the order 3, 4, 9. _reverse does not apply
		// here.
		if(item1.configMonster.frontAdjust > item2.configMonster.frontAdjust){
			return -1;
		}else if(item1.configMonster.frontAdjust < item2.configMonster.frontAdjust){
			return 1;
		}else{
			if(id1 < id2){
				return -1;
			}else if(id1 > id2){
				return 1;
			}
		}
		return 0;
	}

    /// <summary>
    /// Orders by star, then level, powerLevel, attack, hp and id, ascending, with 1 when item1 is
    /// larger. Only this comparator breaks final ties by id.
    /// </summary>
    private int sortByRank(BeanMonster item1, BeanMonster item2)
    {
		int result;
        if (item1.star > item2.star)
        {
            result = 1;
        }
        else if (item1.star < item2.star)
        {
            result = -1;
        }
        else if (item1.level > item2.level)
        {
            result = 1;
        }
        else if (item1.level < item2.level)
        {
            result = -1;
        }
        else if (item1.powerLevel > item2.powerLevel)
        {
            result = 1;
        }
        else if (item1.powerLevel < item2.powerLevel)
        {
            result = -1;
        }
        else if (item1.attack > item2.attack)
        {
            result = 1;
        }
        else if (item1.attack < item2.attack)
        {
            result = -1;
        }
        else if (item1.hp > item2.hp)
        {
            result = 1;
        }
        else if (item1.hp < item2.hp)
        {
            result = -1;
        }
        else if (item1.id > item2.id)
        {
            result = 1;
        }
        else if (item1.id < item2.id)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }
		// Negates the result, so with _reverse true the higher ranks come first.
		if(_reverse){
			result *= -1;
		}
		return result;
    }

    /// <summary>
    /// Orders by level first, then star, powerLevel, attack and hp, with the same ascending sign
    /// and _reverse negation.
    /// </summary>
    private int sortByLv(BeanMonster item1, BeanMonster item2)
    {
        int result;

        if (item1.level > item2.level)
        {
            result = 1;
        }
        else if (item1.level < item2.level)
        {
            result = -1;
        }
        else if (item1.star > item2.star)
        {
            result = 1;
        }
        else if (item1.star < item2.star)
        {
            result = -1;
        }
        else if (item1.powerLevel > item2.powerLevel)
        {
            result = 1;
        }
        else if (item1.powerLevel < item2.powerLevel)
        {
            result = -1;
        }
        else if (item1.attack > item2.attack)
        {
            result = 1;
        }
        else if (item1.attack < item2.attack)
        {
            result = -1;
        }
        else if (item1.hp > item2.hp)
        {
            result = 1;
        }
        else if (item1.hp < item2.hp)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }
        if (_reverse)
        {
            result *= -1;
        }
        return result;
    }

    /// <summary>
    /// Orders by powerLevel first, then star, level, attack and hp; it returns 0 on a full tie, so
    /// the order of tied monsters is not fixed by this comparator.
    /// </summary>
    private int sortByPower(BeanMonster item1, BeanMonster item2)
    {
        int result;

        if (item1.powerLevel > item2.powerLevel)
        {
            result = 1;
        }
        else if (item1.powerLevel < item2.powerLevel)
        {
            result = -1;
        }
        else if (item1.star > item2.star)
        {
            result = 1;
        }
        else if (item1.star < item2.star)
        {
            result = -1;
        }
        else if (item1.level > item2.level)
        {
            result = 1;
        }
        else if (item1.level < item2.level)
        {
            result = -1;
        }
        else if (item1.attack > item2.attack)
        {
            result = 1;
        }
        else if (item1.attack < item2.attack)
        {
            result = -1;
        }
        else if (item1.hp > item2.hp)
        {
            result = 1;
        }
        else if (item1.hp < item2.hp)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }
        if (_reverse)
        {
            result *= -1;
        }
        return result;
    }

    /// <summary>
    /// Orders by attack first, then star, level, powerLevel and hp; _reverse negates the result.
    /// </summary>
    private int sortByAtk(BeanMonster item1, BeanMonster item2)
    {
        int result;

        if (item1.attack > item2.attack)
        {
            result = 1;
        }
        else if (item1.attack < item2.attack)
        {
            result = -1;
        }
        else if (item1.star > item2.star)
        {
            result = 1;
        }
        else if (item1.star < item2.star)
        {
            result = -1;
        }
        else if (item1.level > item2.level)
        {
            result = 1;
        }
        else if (item1.level < item2.level)
        {
            result = -1;
        }
        else if (item1.powerLevel > item2.powerLevel)
        {
            result = 1;
        }
        else if (item1.powerLevel < item2.powerLevel)
        {
            result = -1;
        }
        else if (item1.hp > item2.hp)
        {
            result = 1;
        }
        else if (item1.hp < item2.hp)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }
        if (_reverse)
        {
            result *= -1;
        }
        return result;
    }

    /// <summary>
    /// Orders by hp first, then star, level, powerLevel and attack; _reverse negates the result.
    /// </summary>
    private int sortByHp(BeanMonster item1, BeanMonster item2)
    {
        int result;

        if (item1.hp > item2.hp)
        {
            result = 1;
        }
        else if (item1.hp < item2.hp)
        {
            result = -1;
        }
        else if (item1.star > item2.star)
        {
            result = 1;
        }
        else if (item1.star < item2.star)
        {
            result = -1;
        }
        else if (item1.level > item2.level)
        {
            result = 1;
        }
        else if (item1.level < item2.level)
        {
            result = -1;
        }
        else if (item1.powerLevel > item2.powerLevel)
        {
            result = 1;
        }
        else if (item1.powerLevel < item2.powerLevel)
        {
            result = -1;
        }
        else if (item1.attack > item2.attack)
        {
            result = 1;
        }
        else if (item1.attack < item2.attack)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }
        if (_reverse)
        {
            result *= -1;
        }
        return result;
    }
}

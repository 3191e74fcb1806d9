/*
 * Shows the player's owned monsters as a card grid that can be filtered and sorted, next to the
 * cards of team 1, and animates its entry and exit. OnStarted copies every owned monster into
 * _all. onFilterChange then rebuilds the grid from the type filter, and onOrderChange reorders it
 * with one of the comparators, whose direction follows the _reverse flag that reverse() flips.
 * Clicking a card opens a shared option handler whose buttons depend on team 1 membership, and
 * autoPosition scrolls the grid so those options fit. The static _posY carries the grid's scroll
 * offset from a closing instance to the next one and is cleared when leaving through the back
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;

public class UINormalMonster : BaseUINormalMonsterView
{
	private ComMonsterTopBar _topbar;
	/// <summary>
	/// When true, every comparator negates its result, giving descending order. It starts false and
	/// OnStarted flips it once, so the list opens highest first.
	/// </summary>
	private bool _reverse;
	/// <summary>
	/// Stays false until OnStarted has built both popups and the grid, so the popup change
	/// callbacks do nothing during setup.
	/// </summary>
	private bool _ready;

	/// <summary>
	/// Filter keys. Index 0 is the wildcard that onFilterChange treats as matching every type, and
	/// the rest are compared exactly against configMonster.monsterType. Each key upper-cased also
	/// forms a text key, e.g. "Fire" gives MONSTER_MODIFIER_TYPE_FIRE.
	/// </summary>
	private List<string> TYPE_FILTER = new List<string>() { "all", "Fire", "Water", "Grass", "Electric", "Stone" };
	/// <summary>
	/// Order keys. onOrderChange switches on these exact strings, so a new entry here needs a
	/// matching case and comparator, or the grid stays unsorted when it is chosen.
	/// </summary>
	private List<string> TYPE_ORDER = new List<string>() { "rank", "power", "lv", "atk", "hp" };
		
	/// <summary>
	/// Each panel is first pushed off its position (the left one 600 units left, the right one 1000
	/// units right) and then slides back over 0.3s, with delays of 0.1s and 0.2s. The callback
	/// fires after 0.5s, which is the longer delay plus the tween length.
	/// </summary>
	protected override void OnAppearEffect(Action effectEndCallBack) {
		_topbar.show(0.3f);
			
		Vector3 leftBgPos = mLeftBg.transform.localPosition;
		mLeftBg.transform.localPosition = new Vector3(leftBgPos.x - 600, leftBgPos.y, leftBgPos.z);
		Tweener leftBgTween = mLeftBg.transform.DOLocalMoveX(leftBgPos.x, 0.3f);
		leftBgTween.SetDelay(0.1f);
		
		Vector3 rightBgPos = mRightBg.transform.localPosition;
		mRightBg.transform.localPosition = new Vector3(rightBgPos.x + 1000, rightBgPos.y, rightBgPos.z);
		Tweener rightBgTween = mRightBg.transform.DOLocalMoveX(rightBgPos.x, 0.3f);
		rightBgTween.SetDelay(0.2f);
			
		ViewMgr.Get<UIMonsterBg>().show("monsterList_bg", 1);
		
		if (effectEndCallBack != null) {
			RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
		}
	}
		
	/// <summary>
	/// Mirrors the appear effect, sliding the panels out by the same offsets. When a callback is
	/// given, the grid's current Y is saved in _posY so the next instance can restore the scroll
	/// position in onFilterChange.
	/// </summary>
	protected override void OnDisappearEffect(Action effectEndCallBack) {
		_topbar.hide(0.3f);
			
		Vector3 leftBgPos = mLeftBg.transform.localPosition;
		Tweener leftBgTween = mLeftBg.transform.DOLocalMoveX(leftBgPos.x - 600, 0.3f);
		leftBgTween.SetDelay(0.2f);
			
		Vector3 rightBgPos = mRightBg.transform.localPosition;
		Tweener rightBgTween = mRightBg.transform.DOLocalMoveX(rightBgPos.x + 1000, 0.3f);
		rightBgTween.SetDelay(0.1f);

		if (effectEndCallBack != null) {
			_posY = mContainer.transform.localPosition.y;
			RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
		}
	}
		
	protected override void OnCreated()
	{
		base.OnCreated();
	}
		
	protected override void OnOpened()
	{
		base.OnOpened();
			
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform);
		EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = this.OnButtonClick;
	}
		
	protected override void OnButtonClick(GameObject go) 
	{
		if (go == _topbar.backBtn.gameObject) {
			Helper.changeScene("gameMainMenu");
			// Leaving through the back button discards the saved scroll offset, so the grid next
			// opens at the top.
			_posY = 0;
		} else if (go == mAddBtn.gameObject) {
			UIConfirmPanel confirmPanel = ViewMgr.Open<UIConfirmPanel>();

			confirmPanel.setHandler(LangManager.inst.getText("EXPAND_HERO_SLOT_TITLE"), LangManager.inst.getText("EXPAND_HERO_SLOT_INFO"), LangManager.inst.getText("EXPAND_HERO_SLOT_CONFIRM_BTN"), onExpandConfirm, false, null, LangManager.inst.getText("EXPAND_HERO_SLOT_CANCEL_BTN"));
			// Shows the current capacity next to the capacity plus 10, e.g. 50 and 60.
			confirmPanel.setContent(new PB.PropertyItemBean(19, 998), GameUser.inst.modelMonster.monsterCapacity, GameUser.inst.modelMonster.monsterCapacity + 10, LangManager.inst.getText("EXPAND_HERO_SLOT_CURRENT_LABEL"), LangManager.inst.getText("EXPAND_HERO_SLOT_AFTER_LABEL"));
		} else if (go == mOrderBtn.gameObject) {
			reverse();
		} else if (go == mBtnEditTeam.gameObject) {
			// This view is closed first, then battle status 1 is set up with all monsters shown
			// before the team edit screen opens.
			ViewMgr.Close<UINormalMonster>();
			GameData.getInst().createBattleStatus(1);
			GameData.getInst().battleStatus.setBattle(1, 1);
			GameData.getInst().battleStatus.flagForShowAllMonster = true;
			ViewMgr.Open<UINormalPreBattle>();
		}
	}

	private void onExpandConfirm() {
	}

	private ComTabButtonTeam _currentTab;

	/// <summary>
	/// Keeps exactly one team tab selected. Clicking the tab that is already selected does nothing;
	/// otherwise the old tab is deselected and the clicked one is selected.
	/// </summary>
	private void onTabClick(GameObject go) {
		var toggle = go.GetComponent<ComTabButtonTeam>();

		if (_currentTab == toggle) {
			return;
		}
			
		if (_currentTab != null) {
			_currentTab.selected = false;
		}
			
		_currentTab = toggle;
		_currentTab.selected = true;
			
	}
		
	private List<BeanMonster> _all;
	private List<BeanMonster> _list;
		
	protected override void OnStarted()
	{
		// A list copy of the owned-monster map, which every filter pass reads from.
		_all = new List<BeanMonster>();
		
		foreach (var card in GameUser.inst.modelMonster.allMap.Values) {
			_all.Add(card);
		}
			
		// Creates three team tabs labelled 1 to 3. Only the first iteration finds _currentTab
		// null, so tab 1 starts selected.
		for (int i = 0, iMax = 3; i < iMax; i++) {
			ComTabButtonTeam tab = ViewMgr.addComponentToContainer<ComTabButtonTeam>(mTeamTabContainer);
			tab.data = i;
			tab.label.text = (i + 1).ToString();
				
			EventTriggerListener.Get(tab.gameObject).onClick = onTabClick;
			
			if (_currentTab == null) {
				onTabClick(tab.gameObject);
			}
		}

		var model = GameUser.inst.modelMonster;

		var team = GameUser.inst.modelMonster.getTeam(1);
			
		// Puts team 1's member at list index i into the slot named monsterContainer(i+1). Their
		// clicks go to onTeamMonsterClick, not onMonsterClick.
		for (int i = 0; i < team.monsterIdList.Count; i++) {
			var card = model.getMonster(team.monsterIdList[i]);
			ComMonsterCard comMonsterCard = ViewMgr.addComponentToContainer<ComMonsterCard>(transform.Find("contents/leftBg/mask/teamContainer/monsterContainer" + (i + 1) + "/container"));
			comMonsterCard.transform.localPosition = new Vector3(0, 0);
			
			comMonsterCard.setBeanMonster(card, onTeamMonsterClick);
		}
	
		_topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_TITLE");
		mMonsterLabel.text = LangManager.inst.getText("NORMAL_MONSTER_LIST_LABEL");

		var model2 = GameUser.inst.modelMonster;
		// Owned count over capacity, e.g. 42/50.
		mCountTxt.text = model2.allMap.Values.Count + "/" + model2.monsterCapacity;
			
		List<PopupListData> typeFilterOptions = new List<PopupListData>();
		for (int i = 0; i < TYPE_FILTER.Count; i++) {
			PopupListData popupListData = new PopupListData();
			popupListData.index = i;
			popupListData.label = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + TYPE_FILTER[i].ToUpper());
			popupListData.data = TYPE_FILTER[i];
			typeFilterOptions.Add(popupListData);
		}
			
		// Selecting a type refilters and then reorders, because onFilterChange recreates the cards
		// in _all's order.
		mTypeFilter.setData(typeFilterOptions, obj => {
			if (_ready) {
				onFilterChange();
				onOrderChange();
			}
		}, 0);
			
		List<PopupListData> orderListOptions = new List<PopupListData>();
		for (int i = 0; i < TYPE_ORDER.Count; i++) {
			PopupListData popupListData = new PopupListData();
			popupListData.index = i;
			popupListData.label = LangManager.inst.getText("MONSTER_ORDER_TYPE_" + TYPE_ORDER[i].ToUpper());
			popupListData.data = TYPE_ORDER[i];
			orderListOptions.Add(popupListData);
		}
			
		// Changing the order only re-sorts the existing cards.
		mOrderList.setData(orderListOptions, obj => {
			if (_ready) {
				onOrderChange();
			}
		}, 0);
			
		// With _ready set, the grid is built, and reverse() flips _reverse from false to true and
		// sorts. The first view is therefore descending, with the arrow unrotated.
		_ready = true;
		onFilterChange();
		reverse();
	}
		
	/// <summary>
	/// Destroys the current cards and creates one for each monster matching the selected type.
	/// Cards are created in _all's order, so callers follow this with onOrderChange.
	/// </summary>
	private void onFilterChange() {
		for (int i = 0; i < mContainer.childCount; i++) {
			Destroy(mContainer.GetChild(i).gameObject);
		}

		_list = _all.FindAll(obj => {
			var filter = (string)mTypeFilter.currentData.data;
			
			return filter == TYPE_FILTER[0] || filter == obj.configMonster.monsterType;
		});
			
		for (int i = 0; i < _list.Count; i++) {
			ComMonsterCard comMonsterCard = ViewMgr.addComponentToContainer<ComMonsterCard>(mContainer);
			comMonsterCard.setBeanMonster(_list[i], onMonsterClick);
				
			// A nonzero saved offset is applied with a zero-length tween, i.e. an immediate jump
			// to that Y.
			if (_posY != 0) {
				mContainer.transform.DOLocalMoveY(_posY, 0);
			}
		}
	}
		
	/// <summary>
	/// Static so that it outlives this view. It is written on disappear and cleared by the back
	/// button.
	/// </summary>
	private static float _posY;
		
	/// <summary>
	/// Reads the cards back from mContainer's children, sorts them by the selected key and re-adds
	/// them to mContainer in that order, so the sibling order the layout follows matches the sort.
	/// An order key with no case leaves the list as it was read.
	/// </summary>
	private void onOrderChange() {
		List<ComMonsterCard> list = new List<ComMonsterCard>();
		for (int i = 0; i < mContainer.childCount; i++) {
			Transform child = mContainer.GetChild(i);
			list.Add(child.gameObject.GetComponent<ComMonsterCard>());
		}
			
		switch ((string)mOrderList.currentData.data) {
		case "rank":
			list.Sort(sortByRank);
			break;
		case "power":
			list.Sort(sortByPower);
			break;
		case "lv":
			list.Sort(sortByLv);
			break;
		case "atk":
			list.Sort(sortByAtk);
			break;
		case "hp":
			list.Sort(sortByHp);
			break;
		}
			
		for (int i = 0; i < list.Count; i++) {
			list[i].gameObject.transform.SetParent(mContainer, false);
		}
	}

	/// <summary>
	/// Compares by star, then level, powerLevel, attack, hp and finally id, each ascending, and
	/// _reverse negates the result. E.g. star 5 against star 4 gives 1, or -1 when reversed, which
	/// puts the 5-star card first.
	/// </summary>
	private int sortByRank(ComMonsterCard item1, ComMonsterCard item2) {
		int value;

		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
			
		if (bean1.star > bean2.star) {
			value = 1;
		} else if (bean1.star < bean2.star) {
			value = -1;
		} else if (bean1.level > bean2.level) {
			value = 1;
		} else if (bean1.level < bean2.level) {
			value = -1;
		} else if (bean1.powerLevel > bean2.powerLevel) {
			value = 1;
		} else if (bean1.powerLevel < bean2.powerLevel) {
			value = -1;
		} else if (bean1.attack > bean2.attack) {
			value = 1;
		} else if (bean1.attack < bean2.attack) {
			value = -1;
		} else if (bean1.hp > bean2.hp) {
			value = 1;
		} else if (bean1.hp < bean2.hp) {
			value = -1;
		} else if (bean1.id > bean2.id) {
			value = 1;
		} else if (bean1.id < bean2.id) {
			value = -1;
		} else {
			value = 0;
		}
			
		if (_reverse) {
			value = -value;
		}
			
		return value;
	}
		
	/// <summary>
	/// Level first, then star, powerLevel, attack and hp. There is no id step, so fully equal
	/// monsters compare as 0, and List.Sort, being unstable, may place them either way.
	/// </summary>
	private int sortByLv(ComMonsterCard item1, ComMonsterCard item2) {
		int value;
			
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
			
		if (bean1.level > bean2.level) {
			value = 1;
		} else if (bean1.level < bean2.level) {
			value = -1;
		} else if (bean1.star > bean2.star) {
			value = 1;
		} else if (bean1.star < bean2.star) {
			value = -1;
		} else if (bean1.powerLevel > bean2.powerLevel) {
			value = 1;
		} else if (bean1.powerLevel < bean2.powerLevel) {
			value = -1;
		} else if (bean1.attack > bean2.attack) {
			value = 1;
		} else if (bean1.attack < bean2.attack) {
			value = -1;
		} else if (bean1.hp > bean2.hp) {
			value = 1;
		} else if (bean1.hp < bean2.hp) {
			value = -1;
		} else {
			value = 0;
		}
			
		if (_reverse) {
			value = -value;
		}
			
		return value;
	}
		
	/// <summary>
	/// powerLevel first, then star, level, attack and hp, with the same _reverse negation and no id
	/// tie-break.
	/// </summary>
	private int sortByPower(ComMonsterCard item1, ComMonsterCard item2) {
		int value;
			
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
			
		if (bean1.powerLevel > bean2.powerLevel) {
			value = 1;
		} else if (bean1.powerLevel < bean2.powerLevel) {
			value = -1;
		} else if (bean1.star > bean2.star) {
			value = 1;
		} else if (bean1.star < bean2.star) {
			value = -1;
		} else if (bean1.level > bean2.level) {
			value = 1;
		} else if (bean1.level < bean2.level) {
			value = -1;
		} else if (bean1.attack > bean2.attack) {
			value = 1;
		} else if (bean1.attack < bean2.attack) {
			value = -1;
		} else if (bean1.hp > bean2.hp) {
			value = 1;
		} else if (bean1.hp < bean2.hp) {
			value = -1;
		} else {
			value = 0;
		}
			
		if (_reverse) {
			value = -value;
		}
			
		return value;
	}
		
	/// <summary>
	/// attack first, then star, level, powerLevel and hp.
	/// </summary>
	private int sortByAtk(ComMonsterCard item1, ComMonsterCard item2) {
		int value;
		
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
		
		if (bean1.attack > bean2.attack) {
			value = 1;
		} else if (bean1.attack < bean2.attack) {
			value = -1;
		} else if (bean1.star > bean2.star) {
			value = 1;
		} else if (bean1.star < bean2.star) {
			value = -1;
		} else if (bean1.level > bean2.level) {
			value = 1;
		} else if (bean1.level < bean2.level) {
			value = -1;
		} else if (bean1.powerLevel > bean2.powerLevel) {
			value = 1;
		} else if (bean1.powerLevel < bean2.powerLevel) {
			value = -1;
		} else if (bean1.hp > bean2.hp) {
			value = 1;
		} else if (bean1.hp < bean2.hp) {
			value = -1;
		} else {
			value = 0;
		}
			
		if (_reverse) {
			value = -value;
		}
			
		return value;
	}
		
	/// <summary>
	/// hp first, then star, level, powerLevel and attack.
	/// </summary>
	private int sortByHp(ComMonsterCard item1, ComMonsterCard item2) {
		int value;
		
		BeanMonster bean1 = item1.bean;
		BeanMonster bean2 = item2.bean;
		
		if (bean1.hp > bean2.hp) {
			value = 1;
		} else if (bean1.hp < bean2.hp) {
			value = -1;
		} else if (bean1.star > bean2.star) {
			value = 1;
		} else if (bean1.star < bean2.star) {
			value = -1;
		} else if (bean1.level > bean2.level) {
			value = 1;
		} else if (bean1.level < bean2.level) {
			value = -1;
		} else if (bean1.powerLevel > bean2.powerLevel) {
			value = 1;
		} else if (bean1.powerLevel < bean2.powerLevel) {
			value = -1;
		} else if (bean1.attack > bean2.attack) {
			value = 1;
		} else if (bean1.attack < bean2.attack) {
			value = -1;
		} else {
			value = 0;
		}
			
		if (_reverse) {
			value = -value;
		}
			
		return value;
	}
		
	/// <summary>
	/// Flips the direction and rotates the arrow image: 0 degrees when descending, 180 when
	/// ascending. It then re-sorts the existing cards without refiltering.
	/// </summary>
	private void reverse() {
		_reverse = !_reverse;
			
		if (_reverse) {
			mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0, 0, 0);
		} else {
			mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0, 0, 180);
		}
			
		onOrderChange();
	}
		
	/// <summary>
	/// Scrolls the grid so a clicked card and its optionsCount buttons stay inside the mask. aimPos
	/// is the container Y that puts the card near the mask's middle. If the container is already
	/// above that, padding left from an earlier click is reset first; otherwise the grid moves to
	/// aimPos. If the container is below it, wantPos leaves room for the options at 55 units each
	/// plus 10.
	/// </summary>
	private void autoPosition(ComMonsterCard item, int optionsCount) {
		Rect containerRect = mContainer.GetComponent<RectTransform>().rect;
		Rect maskRect = mContainer.parent.GetComponent<RectTransform>().rect;
		Rect itemRect = item.transform.GetComponent<RectTransform>().rect;
			
		Vector3 itemPos = item.transform.localPosition;
		Vector3 containerPos = mContainer.localPosition;
			
		float aimPos = -itemPos.y + itemRect.y + maskRect.height / 2 - 10;

		if (aimPos < containerPos.y) {
			if (mContainer.GetComponent<GridLayoutGroup>().padding.bottom > 10) {
				mContainer.GetComponent<GridLayoutGroup>().padding.bottom = 10;
			} else {
				mContainer.DOLocalMoveY(aimPos, 0.3f);
			}
		} else {
			float wantPos = aimPos - itemRect.height * 1.5f + optionsCount * 55 + 10;
				
			if (wantPos > containerPos.y) {
				// Rows are the card count divided by constraintCount, rounded up. E.g. 10 cards in
				// 4 columns give 3 rows, and the card at sibling index 8 sits in row ceil(9/4) =
				// 3, the last row. Bottom padding then becomes 3*55+10 = 175 for three options.
				int rowCount = Mathf.CeilToInt((float)mContainer.childCount / (float)mContainer.GetComponent<GridLayoutGroup>().constraintCount);
				if (rowCount == Mathf.CeilToInt((float)(item.transform.GetSiblingIndex() + 1) / (float)mContainer.GetComponent<GridLayoutGroup>().constraintCount)) {
					mContainer.GetComponent<GridLayoutGroup>().padding.bottom = optionsCount * 55 + 10;
				} else {
					mContainer.GetComponent<GridLayoutGroup>().padding.bottom = 10;
				}
				mContainer.DOLocalMoveY(wantPos, 0.3f);
			}
		}
	}
		
	/// <summary>
	/// Toggles the option handler for a team slot card. Bottom padding is reset to 10 either way,
	/// since team cards never get extra grid room.
	/// </summary>
	private void onTeamMonsterClick(ComMonsterCard item) {
		if (ComMonsterCardHandler.getInstance().card == item) {
			ComMonsterCardHandler.closeHandler();
		} else {
			ComMonsterCardHandler handler = ComMonsterCardHandler.showHandler(item, getCardOption(item));
		}
			
		mContainer.GetComponent<GridLayoutGroup>().padding.bottom = 10;
	}

	/// <summary>
	/// Clicking the card whose options are open closes them and drops any extra padding. Any other
	/// card is first scrolled by autoPosition, which needs the button count, and then its options
	/// are shown.
	/// </summary>
	private void onMonsterClick(ComMonsterCard item) {
		if (ComMonsterCardHandler.getInstance().card == item) {
			ComMonsterCardHandler.closeHandler();
			mContainer.GetComponent<GridLayoutGroup>().padding.bottom = 10;
		} else {
			var btns = getCardOption(item);
				
			autoPosition(item, btns.Count);
				
			ComMonsterCardHandler handler = ComMonsterCardHandler.showHandler(item, btns);
		}
	}

	private ComGameButton _info;
	private ComGameButton _use;
	private ComGameButton _remove;
	private ComGameButton _leader;

	/// <summary>
	/// The four buttons are created on the first call and reused afterwards. Info always comes
	/// first; a monster outside team 1 then gets Use, while a team 1 member gets Remove and Leader,
	/// so the list holds two or three buttons.
	/// </summary>
	private List<ComGameButton> getCardOption(ComMonsterCard item) {
		if (_info == null) {
			_info = ComGameButton.createButton(ComGameButton.BTN_SKIN.BLUE, LangManager.inst.getText("MONSTER_OPTIONS_INFO"), onInfoClick);
			_use = ComGameButton.createButton(ComGameButton.BTN_SKIN.GREEN, LangManager.inst.getText("MONSTER_OPTIONS_USE"), onUseClick);
			_remove = ComGameButton.createButton(ComGameButton.BTN_SKIN.RED, LangManager.inst.getText("MONSTER_OPTIONS_REMOVE"), onRemoveClick);
			_leader = ComGameButton.createButton(ComGameButton.BTN_SKIN.GREEN, LangManager.inst.getText("MONSTER_OPTIONS_LEADER"), onLeaderClick);
		}
			
		List<ComGameButton> btns = new List<ComGameButton>();

		btns.Add(_info);
			
		var team = GameUser.inst.modelMonster.getTeam(1);
			
		if (team.monsterIdList.IndexOf(item.bean.id) == -1) {
			btns.Add(_use);
		} else {
			btns.Add(_remove);
			btns.Add(_leader);
		}
			
		return btns;
	}

	/// <summary>
	/// Stores the bean of the card whose options are open as the current monster for the detail
	/// view, then closes this list.
	/// </summary>
	private void onInfoClick(GameObject go) {
		UIMonsterDetail uiManager = ViewMgr.Open<UIMonsterDetail>();
		GameData.getInst().currentBeanMonster = ComMonsterCardHandler.getInstance().card.bean;
			
		ViewMgr.Close<UINormalMonster>();
	}

	private void onUseClick(GameObject go) {
	}
		
	private void onRemoveClick(GameObject go) {
	}
		
	private void onLeaderClick(GameObject go) {
	}

	// Update is called once per frame
	void Update() {
	}

	protected void OnDestroy() {

	}
}

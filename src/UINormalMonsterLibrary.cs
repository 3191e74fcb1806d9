/*
 * Shows a catalogue of every monster config not flagged as coming soon, with one entry per star
 * level of its tier, in a scroll list grouped six per row and split into one tab per monster type.
 * OnStarted builds the entries and tabs. onTabClick selects a tab and calls flushList, which
 * filters, sorts and regroups the entries before refreshing the scroll view. The static _lastType
 * keeps the chosen type between instances, and onAppear and onDisappear toggle the view while
 * pausing or resuming the main scene stage.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System;

public class UINormalMonsterLibrary : BaseUINormalMonsterLibraryView, IBackground, IPoolable, IUniqueLayer
{
	private ComMonsterTopBar _topbar;
	private bool _reverse;

	public void onAppear() {
		gameObject.SetActive(true);
			
		if (ViewMgr.Exist<UIMainScene>()) {
			ViewMgr.Get<UIMainScene>().pauseStage();
		}
			
		// Passing _lastType refreshes the list for the tab that is already selected.
		flushList(_lastType);
	}
		
	public void onDisappear() {
		gameObject.SetActive(false);

		if (ViewMgr.Exist<UIMainScene>()) {
			ViewMgr.Get<UIMainScene>().resumeStage(false);
		}
	}
		
	protected override void OnCreated()
	{
		base.OnCreated();
			
		if (ViewMgr.Exist<UIMainScene>()) {
			ViewMgr.Get<UIMainScene>().pauseStage();
		}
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
			ViewMgr.Close<UINormalMonsterLibrary>();
			if (ViewMgr.Exist<UIMainScene>()) {
				ViewMgr.Get<UIMainScene>().resumeStage(false);
			}
		}
	}

	private ComLibraryTypeBtn _currentTab;

	private void onTabClick(GameObject go) {
		// The click listener sits on the tab's button child, so the tab component is looked up on
		// a parent.
		var toggle = go.GetComponentInParent<ComLibraryTypeBtn>();

		if (_currentTab == toggle) {
			return;
		}
			
		if (_currentTab != null) {
			_currentTab.selected = false;
		}
			
		_currentTab = toggle;
		_currentTab.selected = true;

		flushList(_currentTab.data);
	}

	private List<ConfigMonsterView> _all;
	private List<ConfigMonsterView> _list;
	private List<List<ConfigMonsterView>> _groups;

	/// <summary>
	/// Filters by the selected tab's type, not by the argument, which only updates _lastType when
	/// it is non-null. Sorted entries are cut into rows of six, e.g. 14 entries give rows of 6, 6
	/// and 2. _groups is refilled in place, keeping the list object handed to the scroll delegate.
	/// </summary>
	private void flushList(string type) {
			
		if (type != null) {
			_lastType = type;
		}
			
		_list = _all.FindAll(obj => {
			return _currentTab.data == obj.monsterType;
		});

		_list.Sort(sortByTier);
			
		_groups.Clear();
			
		for (var i = 0; i < _list.Count; i++) {
			if (i % 6 == 0) {
				_groups.Add(new List<ConfigMonsterView>(6));
			}
				
			_groups[_groups.Count - 1].Add(_list[i]);
		}
			
		mScrollView.RefreshCells();
	}
		
	private static float _lasIndex;
	private static string _lastType;
		
	/// <summary>
	/// Higher tier first, then higher id, then lower displayStar, so the star variants of one
	/// monster sit together from the lowest star up.
	/// </summary>
	private int sortByTier (ConfigMonsterView c1, ConfigMonsterView c2) {
		int value;
			
		if (c1.tier < c2.tier) {
			value = 1;
		} else if (c1.tier > c2.tier) {
			value = -1;
		} else if (c1.id < c2.id) {
			value = 1;
		} else if (c1.id > c2.id) {
			value = -1;
		} else if (c1.displayStar > c2.displayStar) {
			value = 1;
		} else if (c1.displayStar < c2.displayStar) {
			value = -1;
		} else {
			value = 0;
		}
			
		return value;
	}
		
	protected override void OnStarted()
	{
		_all = new List<ConfigMonsterView>();
		List<string> typeList = new List<string>();
		
		foreach (var configMonster in GamePropertyPool.inst.beanData.configMonsterList) {
			if (configMonster.isCommingSoon) {
				continue;
			}
				
			int minStar = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarStart(configMonster.tier);
			int maxStar = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(configMonster.tier);
				
			// One entry per star from the tier's start star to its end star inclusive, e.g. stars
			// 3 to 5 give three entries.
			for (int i = minStar; i <= maxStar; i++) {
				ConfigMonsterView configMonsterView = ConfigMonsterView.createByConfig(configMonster, i);
				_all.Add(configMonsterView);
			}
				
			if (typeList.IndexOf(configMonster.monsterType) == -1) {
				typeList.Add(configMonster.monsterType);
			}
		}
						
		_groups = new List<List<ConfigMonsterView>>();
		mScrollView.scrollDelegate = new ModelListScrollDelegate<List<ConfigMonsterView>, ComMonsterGroupInList>(_groups, 205, this);
			
		_topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_LIBRARY_TITLE");
		mTitleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_LIBRARY_TITLE");
			
		typeList.Sort((x, y) => x.CompareTo(y));
			
		for (int i = 0, iMax = typeList.Count; i < iMax; i++) {
			ComLibraryTypeBtn element = ViewMgr.addComponentToContainer<ComLibraryTypeBtn>(mTabContainer);
			element.data = typeList[i];
			IconMgr.setIconInImage(element.typeIcon, IconMgr.getElementIconName(element.data), false, true);

			EventTriggerListener.Get(element.button.gameObject).onClick = onTabClick;

			// Reselects the tab for the type remembered from an earlier instance. With none
			// remembered, the first tab in sorted type order is selected.
			if (_lastType == null) {
				if (_currentTab == null) {
					onTabClick(element.button.gameObject);
				}
			} else if (_lastType == element.data) {
				onTabClick(element.button.gameObject);
			}
		}
	}

	// Update is called once per frame
	void Update() {
	}

	protected void OnDestroy() {

	}
}

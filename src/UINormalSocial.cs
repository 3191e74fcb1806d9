/*
 * The social screen. On first start it adds a top bar and four tabs, each tagged with a number
 * from 1 to 4 that selects one of four panels, and it subscribes to the model's request-change
 * event. Selecting a tab shows only its panel and, for tabs 1, 3 and 4, refreshes that panel one
 * frame later through a coroutine, while tab 2 is only shown. The main scene's stage is paused
 * while this screen appears and resumed when it disappears or the back button closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using VALRARIX;

public class UINormalSocial : BaseUINormalSocialView, IBackground, IPoolable, IUniqueLayer {
	private ComMonsterTopBar _topbar = null;
	
	private ComTabButton _currentTab = null;
	private ComTabButton tabFacebook = null;
	private ComTabButton tabSocialMedia = null; 
	private ComTabButton tabInGame = null; 
	private ComTabButton tabSearch = null; 
	
	public void onAppear() {
		if (ViewMgr.Exist<UIMainScene>()) ViewMgr.Get<UIMainScene>().pauseStage();
	}
	
	public void onDisappear() {
		if (ViewMgr.Exist<UIMainScene>()) ViewMgr.Get<UIMainScene>().resumeStage();
	}
	
	protected override void OnCreated() {
		base.OnCreated();
	}

	// The first open: the top bar (back button, title), the four tabs (data 1 to 4, labelled), request changes followed, the first tab shown.
	protected override void OnStarted() {
		base.OnStarted();
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);
		EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = this.OnButtonClick;
		_topbar.titleTxt.text = LangManager.inst.getText("MAIN_MENU_BUTTON_SOCIAL_BTN");
		tabFacebook = addTab(1);
		tabSocialMedia = addTab(2);
		tabInGame = addTab(3);
		tabSearch = addTab(4);
		GameUser.inst.modelSocial.SocialRequestChanged += SocialRequestChanged;
		onTabClick(tabFacebook);
	}

	private ComTabButton addTab(int data) {
		ComTabButton tab = ViewMgr.addComponentToContainer<ComTabButton>("ComTabButton", mTabContainer);
		tab.data = data;
		// The label key is built from the number, so tab 3 reads the text for SOCIAL_TAB_3, and
		// the click lambda captures this tab instance.
		tab.label.text = LangManager.inst.getText("SOCIAL_TAB_" + data);
		EventTriggerListener.Get(tab.tabButton).onClick = (go) => onTabClick(tab);
		return tab;
	}
	
	void OnDestroy() {
		// Pairs with the subscription in OnStarted, so the model no longer calls back into this
		// destroyed view.
		GameUser.inst.modelSocial.SocialRequestChanged -= SocialRequestChanged;
	}
	
	private void SocialRequestChanged() {
		if (_currentTab == null) {
			return;
		}
		// Only tabs 3 and 4 react to request changes, and the other tabs ignore them.
		switch((int)_currentTab.data) {
		case 3: UpdateInGameTab(); break;
		case 4: UpdateSearchTab(); break;
		default: break;
		}
	}

	protected override void OnOpened() {
		base.OnOpened();
	}
	
	protected override void OnButtonClick(GameObject go) {
		if (go == _topbar.backBtn.gameObject) {
			if (ViewMgr.Exist<UIMainScene>()) ViewMgr.Get<UIMainScene>().resumeStage();
			ViewMgr.Close<UINormalSocial>(null, true);
		}
		else {
			Debug.LogError("Not implemented: " + go.name);
		}
	}

	private void onTabClick(ComTabButton tab, bool forceRefresh = false) { 
		// Clicking the tab that is already selected does nothing unless forceRefresh is true.
		if (tab == _currentTab && !forceRefresh) {
			return;
		}
		if(_currentTab != null) {
			_currentTab.selected = false;
		}
		_currentTab = tab;
		_currentTab.selected = true;
		
		int data = (int)_currentTab.data;
		mComSocialFacebook.gameObject.SetActive(data == 1);
		mComSocialMedias.gameObject.SetActive(data == 2);
		mComSocialInGame.gameObject.SetActive(data == 3);
		mComSocialSearch.gameObject.SetActive(data == 4);
		switch(data) {
		case 1: UpdateFacebookTab(); break;
		case 3: UpdateInGameTab(); break;
		case 4: UpdateSearchTab(); break;
		default: break;
		}	
	}
	
	private void UpdateFacebookTab() {
		StartCoroutine(UpdateFacebookTabCoroutine());
	}

	private IEnumerator UpdateFacebookTabCoroutine() {
		// Waits one frame, so Refresh runs after the SetActive calls in onTabClick have taken
		// effect.
		yield return null;
		mComSocialFacebook.GetComponent<ComSocialFacebookPanel>().Refresh();
	}

	private void UpdateInGameTab() {
		StartCoroutine(UpdateInGameTabCoroutine());
	}

	private IEnumerator UpdateInGameTabCoroutine() {
		yield return null;
		mComSocialInGame.GetComponent<ComSocialInGamePanel>().Refresh();
	}

	private void UpdateSearchTab() {
		StartCoroutine(UpdateSearchTabCoroutine());
	}
	
	private IEnumerator UpdateSearchTabCoroutine() {
		yield return null;
		mComSocialSearch.GetComponent<ComSocialSearchPanel>().Refresh();
	}
}

/*
 * Builds a settings popup with three tab buttons and three content panels, showing one panel at a
 * time. OnStarted creates the tabs and panels under their containers and wires the click
 * listeners. It then selects the account tab. onTabClick tracks the selected tab object in
 * _currentTab and shows each panel only when the clicked object is that panel's tab button.
 */
using UnityEngine;

public class UIPopupSettingPanel : BaseUIPopupSettingPanelView, IForward, IModalless {
	public void onMaskClick() {
	}

	protected override void OnButtonClick( GameObject go ) {
		if ( go == mCloseBtn.gameObject ) {
			ViewMgr.Close<UIPopupSettingPanel>();
		}
	}
	/// <summary>
	/// Holds the tab button object that is currently selected. It stays null until the first
	/// onTabClick call from OnStarted.
	/// </summary>
	GameObject _currentTab;
	GameObject _account;
	GameObject _options;
	GameObject _help;
	ComTabButton tabAccount;
	ComTabButton tabOptions;
	ComTabButton tabHelp;

	private void onTabClick( GameObject go ) {
		// Clicking the tab that is already selected does nothing. The null check covers the first
		// call, when no tab is selected yet.
		if ( go == _currentTab ) return;
		if ( _currentTab != null )
			_currentTab.GetComponentInParent<ComTabButton>().selected = false;
		_currentTab = go;
		_currentTab.GetComponentInParent<ComTabButton>().selected = true;
		// Each panel's active state is set from its own comparison, so a click on one known tab
		// shows exactly one panel.
		_account.SetActive( go == tabAccount.tabButton.gameObject );
		_options.SetActive( go == tabOptions.tabButton.gameObject );
		_help.SetActive( go == tabHelp.tabButton.gameObject );
	}

	protected override void OnStarted() {
		tabAccount = ViewMgr.addComponentToContainer<ComTabButton>( "ComTabButton", mTabContainer );
		tabOptions = ViewMgr.addComponentToContainer<ComTabButton>( "ComTabButton", mTabContainer );
		tabHelp = ViewMgr.addComponentToContainer<ComTabButton>( "ComTabButton", mTabContainer );

		tabAccount.label.text= LangManager.inst.getText("SETTING_TAB_ACCOUNT");
		tabOptions.label.text= LangManager.inst.getText("SETTING_TAB_OPTIONS");
		tabHelp.label.text = LangManager.inst.getText( "SETTING_TAB_HELP" );
		_account = AllPrefabs.inst.instantiateGameObject( "ComSettingPanelAccount" );
		_account.transform.SetParent( mContentContainer, false );
		_options = AllPrefabs.inst.instantiateGameObject( "ComSettingPanelOptions" );
		// The final onTabClick call sets the active state of all three panels, whatever is set
		// here.
		_options.SetActive( false );
		_options.transform.SetParent( mContentContainer, false );
		_help = AllPrefabs.inst.instantiateGameObject( "ComSettingPanelHelp" );
		_options.SetActive( false );
		_help.transform.SetParent( mContentContainer, false );

		EventTriggerListener.Get( mCloseBtn.gameObject ).onClick = this.OnButtonClick;
		EventTriggerListener.Get( tabAccount.tabButton ).onClick = onTabClick;
		EventTriggerListener.Get( tabOptions.tabButton ).onClick = onTabClick;
		EventTriggerListener.Get( tabHelp.tabButton ).onClick = onTabClick;
		// Selects the account tab at start, which shows the account panel and marks that tab as
		// selected.
		onTabClick( tabAccount.tabButton.gameObject );
	}
}

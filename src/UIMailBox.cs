/*
 * Mailbox screen with one tab per mail group and a scroll list of the current group's mails. The
 * list is a delegate over the model's mail list for that group, rebuilt on each tab change;
 * Refresh redraws it and updates the current tab's count hint and the collect-all button.
 * MailReceived is subscribed in OnStarted and removed in OnDestroy. Opening pauses the main
 * scene's stage, and the back button resumes it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using PB;
using VALRARIX;

public class UIMailBox : BaseUIMailBoxView, IBackground, IPoolable, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    
    private ComTabButton _currentTab;
    /// <summary>
    /// Group name of the selected tab, taken from that tab's data.
    /// </summary>
    private string currentMailGroup;
    private IScrollDelegate scrollDelegate;
    
    public UIMailBox()
    {
        
    }
    
    public void onAppear()
    {
		if (ViewMgr.Exist<UIMainScene>()) {
			ViewMgr.Get<UIMainScene>().pauseStage();
		}
    }
    
    public void onDisappear()
    {        
    }
    
    private void OnDestroy()
    {
        GameUser.inst.modelMailBox.MailReceived -= MailReceived;
    }

    /// <summary>
    /// Mail for the shown group refreshes the list; mail for another group only updates the
    /// matching tab's count hint.
    /// </summary>
    private void MailReceived(string group, ModelMail mail){
        if(currentMailGroup == group){
            Refresh();
        }else{
            var tabs = this.mTabContainer.gameObject.GetComponentsInChildren<ComTabButton>();

            foreach(var tab in tabs){
                var mailGroup = (string)tab.data;
                if(mailGroup == group){
                    updateTabButton(tab, GameUser.inst.modelMailBox.getMailsCountByGroup(mailGroup));
                }
            }
        }
        
    }
    
    protected override void OnOpened()
    {
        base.OnOpened();
        // On a reopen after the first start, leaves an empty group for one that has mail.
        if(Started)
        {
            SwitchToTabWithMails();
        }
    }

    /// <summary>
    /// Keeps the current group if it has mail; otherwise selects the first tab, in child order,
    /// whose group has mail, and does nothing if none do.
    /// </summary>
    private void SwitchToTabWithMails()
    {
        if(GameUser.inst.modelMailBox.getMailsCountByGroup(this.currentMailGroup) > 0)
        {
            return;
        }

        var tabs = this.mTabContainer.gameObject.GetComponentsInChildren<ComTabButton>();

        foreach(var tab in tabs)
        {
            var mailGroup = (string)tab.data;
            if(GameUser.inst.modelMailBox.getMailsCountByGroup(mailGroup) > 0)
            {
                this.onTabClick(tab);
                break;
            }
        }
    }
    
    // The top bar, then one tab a mail group (its icon, data the group name, hint the count); opens on the first group with mail.
    protected override void OnStarted()
    {
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
        _topbar.titleTxt.text = LangManager.inst.getText("MAIN_MENU_BUTTON_MAIL_BTN");
        foreach (string group in ModelMailBox.GROUPINGS.Keys)
        {
            ComTabButton tab = ViewMgr.addComponentToContainer<ComTabButton>(mTabContainer);
            tab.data = group;
            tab.label.text = string.Empty;
            IconMgr.setIconInImage(tab.skin, ModelMailBox.findGroupIcon(group));
            EventTriggerListener.Get(tab.tabButton).onClick = (go) => onTabClick(tab);
            updateTabButton(tab, GameUser.inst.modelMailBox.getMailsCountByGroup(group));
        }
        // Selects the first tab so a delegate exists, then moves to a group with mail if that one
        // is empty; the handler is added only after all tabs exist.
        onTabClick(mTabContainer.GetChild(0).GetComponent<ComTabButton>());
        SwitchToTabWithMails();
        GameUser.inst.modelMailBox.MailReceived += MailReceived;
    }

    protected override void OnButtonClick(GameObject go)
    {
        if(go == _topbar.backBtn.gameObject){
			if (ViewMgr.Exist<UIMainScene>()) 
			{
				ViewMgr.Get<UIMainScene> ().resumeStage (false);
			}
            ViewMgr.Close<UIMailBox>();
        } else if(go == this.mCollectAllBtn.gameObject) {
            collectAllMails();
        }
    }
    
    /// <summary>
    /// Reselecting the current tab does nothing unless forceRefresh is set; otherwise the delegate
    /// is rebuilt over the group's list from the model.
    /// </summary>
    private void onTabClick(ComTabButton go, bool forceRefresh = false)
    {
        if(_currentTab == go && forceRefresh == false) 
            return;

        
        if(_currentTab != null) {
            _currentTab.selected = false;
        }
        _currentTab = go;
        _currentTab.selected = true;

        currentMailGroup = (string)_currentTab.data;
        
        scrollDelegate = new ModelListBackedScrollDelegate<ModelMail, ComMailItem>(GameUser.inst.modelMailBox.getMailsByGroup(currentMailGroup), "ComMailItem", this);
        this.mMailsScroll.scrollDelegate = scrollDelegate;

        Refresh();
    }
    
    public void RefreshAll()
    {
        var tabs = this.mTabContainer.gameObject.GetComponentsInChildren<ComTabButton>();
        
        foreach(var tab in tabs){
            var mailGroup = (string)tab.data;
            updateTabButton(tab, GameUser.inst.modelMailBox.getMailsCountByGroup(mailGroup));
        }
        
        // Forcing the click rebuilds the delegate for the same tab after every hint has been
        // recounted.
        this.onTabClick(this._currentTab, true);
    }
    
    public void Refresh()
    {
        this.mMailsScroll.RefreshCells();

        this.updateCurrentTabButton();
    }
    
    public void updateCurrentTabButton(){
        // The count comes from the delegate's cell count, and the collect button shows only when
        // that count is above zero.
        updateTabButton(_currentTab.GetComponentInParent<ComTabButton>(), scrollDelegate.CellCount);

        this.mCollectAllBtn.gameObject.SetActive(scrollDelegate.CellCount > 0);
    }
    
    private void updateTabButton(ComTabButton tab, int mailCount) {
        if(mailCount > 0) {
            tab.showHint(mailCount.ToString());
        } else {
            tab.hideHint();
        }
    }

    private void collectAllMails(){

        // Ids are captured before the request, so the callback deletes exactly the mails that were
        // sent even if new mail arrives in the meantime; an empty group sends nothing.
        var currentMailIds = new List<int>();
        foreach(var mail in GameUser.inst.modelMailBox.getMailsByGroup(this.currentMailGroup))
        {
            currentMailIds.Add(mail.id);
        }
        
        if(currentMailIds.Count <= 0)
            return;
        
        ViewMgr.showLoading();
        var rpc = new RpcCommandCollectAllMails(currentMailIds, (data)=>{
            ViewMgr.hideLoading();
            var response = data.getBean<ResponseCollectAllMails>();
            // Rewards are added before the mails are deleted and the list refreshed, and the
            // reward animation starts from the collect button.
            GameUser.inst.addReward(response.rewards, ItemPurpose.MAIL);
            GameUser.inst.modelMailBox.deleteMails(currentMailIds);
            
            Refresh();
            
            ComShopItem.tempRewardAnim(response.rewards, this.mCollectAllBtn.gameObject);
        });
        rpc.execute();
    }
}

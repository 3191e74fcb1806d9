/*
 * Login screen. With stored credentials it goes straight to the main menu scene; otherwise it
 * shows an automatic-login hint. Update then follows either the shared FirstLoginHelper.helper or
 * this screen's own IdentityHelper, and shows a cancel button after 10 seconds of connecting. A
 * first login with no error also opens the main menu, a missing user switches to a choice between
 * continuing and platform buttons, and other failures show an error and reset. Platform buttons
 * and confirm start their own IdentityHelper, whose callback onLoadAccount finishes the flow.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILogIn : BaseUILogInView
{
    private Button _buttonMobile;
    private Button _buttonFB;
    private Button _buttonNew;

    /// <summary>
    /// Helper for a login started by this screen; each new attempt cancels the old one and replaces
    /// it.
    /// </summary>
    private IdentityHelper _idHelper;
    /// <summary>
    /// Cloned account from a first login that found no user; while it is set, confirm loads this
    /// account instead of logging in locally.
    /// </summary>
    private AccountData _mobileAccountData;
    private NetworkId _currentNetwork;

    /// <summary>
    /// Tracks whether ViewMgr.showLoading is active, so hideLoading is called once per show.
    /// </summary>
    private bool _showLoading = false;

    public UILogIn() {
    
    }
    
    protected override void OnOpened(){
        if(Session.credentials.HasCaldalioCredentials()) {
            onProfileLoaded();
        } else {
            reset();
            initFirstLoginUI();
            // Polls once right away, so any state the first-login helper has already reached is
            // handled on open.
            Update();
        }
        

    }
    
    
    
    /// <summary>
    /// Cancels any helper of this screen and returns to the two-column choice with both platform
    /// buttons shown; unlike resetLogIn it leaves credentials and FirstLoginHelper.helper alone.
    /// </summary>
    private void reset(){
        
        if(_idHelper != null){
            _idHelper.cancel();
            _idHelper = null;
        }
        _mobileAccountData = null;
        _currentNetwork = NetworkId.unknown;
        
        this.mContent.gameObject.SetActive(true);
        this.mTxtHint.gameObject.SetActive(false);
        
        setButtonState(true, true);
        
        mTitleLeft.text = LangManager.inst.getText("LOGIN_NEW_ACCOUNT");
        mTitleRight.text = LangManager.inst.getText("LOGIN_LOAD_ACCOUNT");
        
        ViewMgr.setButtonLabel(mBtnConfirm, LangManager.inst.getText("LOGIN_BTN_PLAY_NOW"));
        ViewMgr.setButtonLabel(mBtnCancel, LangManager.inst.getText("CANCEL_LABEL"));
    }
    
    private void resetLogIn(){
        FirstLoginHelper.helper = null;
        Session.credentials.Reset();
        reset();
    }
    
    /// <summary>
    /// Swaps the choice content for the hint text; the cancel button, and hiding of the loading
    /// overlay, come only with showCancel. With a first-login helper the hint follows the platform;
    /// otherwise Google and Game Center get their own text, and any other network, Facebook and
    /// local included, gets the local text.
    /// </summary>
    private void showCancelUI(bool showCancel){
        if(showCancel && _showLoading) {
            _showLoading = false;
            ViewMgr.hideLoading();
        }
        this.mContent.gameObject.SetActive(false);
        this.mTxtHint.gameObject.SetActive(true);
        this.mBtnCancel.gameObject.SetActive(showCancel);
        if(FirstLoginHelper.helper != null) {
            if(Platform.IOS){
                this.mTxtHint.text = LangManager.inst.getText("LOGIN_AUTO_LOG_IOS");
            } else {
                this.mTxtHint.text = LangManager.inst.getText("LOGIN_AUTO_LOG_ANDROID");
            }
        } else if(_currentNetwork == NetworkId.googlePlus){
            this.mTxtHint.text = LangManager.inst.getText("LOGIN_AUTO_LOG_ANDROID");
        } else if(_currentNetwork == NetworkId.gameCenter){
            this.mTxtHint.text = LangManager.inst.getText("LOGIN_AUTO_LOG_IOS");
        } else {
            this.mTxtHint.text = LangManager.inst.getText("LOGIN_AUTO_LOG_LOCAL");
        }
    }
    
    private void initFirstLoginUI(){
        this.mContent.gameObject.SetActive(false);
        this.mTxtHint.gameObject.SetActive(true);
        this.mBtnCancel.gameObject.SetActive(true);
        if(Platform.IOS){
            this.mTxtHint.text = LangManager.inst.getText("LOGIN_AUTO_LOG_IOS");
        } else {
            this.mTxtHint.text = LangManager.inst.getText("LOGIN_AUTO_LOG_ANDROID");
        }
    }

    protected override void OnButtonClick (GameObject go)
    {
        if(go == mBtnFacebook.gameObject){
            logInPlatform(NetworkId.facebook);
        }else if(go == mBtnGoogle.gameObject){
            logInPlatform(NetworkId.googlePlus);
        }else if(go == mBtnGamecenter.gameObject){
            logInPlatform(NetworkId.gameCenter);
        }else if(go == mBtnConfirm.gameObject){
            
            // After a first login reported no user, confirm loads that cloned account; otherwise
            // it starts a login with the local network id.
            if(_mobileAccountData != null){
                _showLoading = true;
                ViewMgr.showLoading();
                _idHelper = new IdentityHelper();
                _idHelper.LoadAccount(_mobileAccountData, onLoadAccount);
            } else {
                logInPlatform(NetworkId.local);
            }
        } else if(go == mBtnCancel.gameObject) {
            resetLogIn();
        }
    }
    
    /// <summary>
    /// Any running attempt is cancelled, which also drops the pending mobile account, and
    /// credentials are cleared before the new helper starts, so only one helper of this screen
    /// reports to onLoadAccount.
    /// </summary>
    private void logInPlatform(NetworkId networkId){
        if(_idHelper != null){
            _idHelper.cancel();
            _idHelper = null;
            _mobileAccountData = null;
        }
        
        Session.credentials.Reset();
        _idHelper = new IdentityHelper();
        _currentNetwork = networkId;
        _showLoading = true;
        ViewMgr.showLoading();
        _idHelper.LogInPlatform(networkId, onLoadAccount, true);
    }

    private void onLoadAccount(bool success){
        if(_showLoading) {
            _showLoading = false;
            ViewMgr.hideLoading();
        }
        if(success) {
            onProfileLoaded ();
        } else {
            // Falls back to "." when the helper or its account data is gone, and that code goes to
            // UIInfoPanel.getErrorIdentity like any other.
            string errorCode = ".";
            if(_idHelper != null && _idHelper.accountData != null){
                errorCode = _idHelper.accountData.getErrorCode();
            }
            UIInfoPanel.show(LangManager.inst.getText("LOGIN_ERROR_TITLE"),UIInfoPanel.getErrorIdentity(errorCode),LangManager.inst.getText("BTN_OK"));
            resetLogIn();
        }
    }

    
    
    
    private void onProfileLoaded(){
        Helper.changeScene("gameMainMenu", false, false);
    }
    
    private void onNoMobileDataFound(){
        this.mTitleRight.text = LangManager.inst.getText("LOGIN_NO_DATA_FOUND");
        if(Platform.IOS){
            this.mTitleLeft.text = LangManager.inst.getText("LOGIN_NO_DATA_FOUND_CONTINUE_IOS");
        }else{
            this.mTitleLeft.text = LangManager.inst.getText("LOGIN_NO_DATA_FOUND_CONTINUE_ANDROID");
        }
        ViewMgr.setButtonLabel(mBtnConfirm, LangManager.inst.getText("COMMON_CONTINUE_BTN"));
        setButtonState(true, false);
    }

    
    /// <summary>
    /// Shows the choice content with the cancel button and hint hidden. fb controls Facebook, and
    /// mobile controls Game Center on iOS or Google elsewhere; the other mobile button is always
    /// hidden.
    /// </summary>
    private void setButtonState(bool fb, bool mobile)
    {
        this.mBtnCancel.gameObject.SetActive(false);
        this.mTxtHint.gameObject.SetActive(false);
        this.mContent.gameObject.SetActive(true);
        
        this.mBtnFacebook.gameObject.SetActive(fb);
        if(Platform.IOS){
            this.mBtnGamecenter.gameObject.SetActive(mobile);
            this.mBtnGoogle.gameObject.SetActive(false);
        }else{
            this.mBtnGoogle.gameObject.SetActive(mobile);
            this.mBtnGamecenter.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// The shared first-login helper takes priority. This screen's own helper is checked only in
    /// its connecting states, since its outcome arrives through onLoadAccount. Connecting for more
    /// than 10 running seconds reveals the cancel button, which resets the login.
    /// </summary>
    public void Update(){
        if(FirstLoginHelper.helper != null){
            switch(FirstLoginHelper.helper.logInState){
            case IdentityHelper.LogInState.success:
                if(FirstLoginHelper.helper.accountData != null){
                    _mobileAccountData = FirstLoginHelper.helper.accountData.clone();
                    string errorCode = AccountData.ERROR_CODE_NONE;
                    errorCode = _mobileAccountData.getErrorCode();
                    // Clearing the static helper before moving on keeps later Update calls from
                    // handling the same result again.
                    if(errorCode == AccountData.ERROR_CODE_NONE){
                        FirstLoginHelper.helper = null;
                        onProfileLoaded();
                    }else if(errorCode == AccountData.ERROR_CODE_USER_NOT_FOUND) {
                        FirstLoginHelper.helper = null;
                        onNoMobileDataFound();
                    } else {
                        UIInfoPanel.show(LangManager.inst.getText("LOGIN_ERROR_TITLE"),UIInfoPanel.getErrorIdentity(errorCode),LangManager.inst.getText("BTN_OK"));
                        resetLogIn();
                    }
                }else{
                    resetLogIn();
                }				
                break;
            // Platform and server errors reset the login without showing a message.
            case IdentityHelper.LogInState.errorPlatform:
            case IdentityHelper.LogInState.errorGameServer:
                resetLogIn();
                break;
            case IdentityHelper.LogInState.connectingPlatform:
                if(FirstLoginHelper.helper.runningSec > 10) {
                    showCancelUI(true);
                } else {
                    showCancelUI(false);
                }
                break;
            case IdentityHelper.LogInState.connectingGameServer:
                
                if(FirstLoginHelper.helper.runningSec > 10) {
                    showCancelUI(true);
                } else {
                    showCancelUI(false);
                }
                break;
            }
        } else if(this._idHelper != null) {
            switch (_idHelper.logInState){
            case IdentityHelper.LogInState.connectingPlatform:
                if(_idHelper.runningSec > 10) {
                    showCancelUI(true);
                } else {
                    showCancelUI(false);
                }
                break;
            case IdentityHelper.LogInState.connectingGameServer:
                if(_idHelper.runningSec > 10) {
                    showCancelUI(true);
                } else {
                    showCancelUI(false);
                }
                break;
            }
        }
    }
}

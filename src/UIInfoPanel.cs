/*
 * Displays a generic dialog through the static show, which opens the view and fills it in one
 * call. Clicks close the panel first and then run the matching callback, and the panel scales in
 * like other dialogs. Two static helpers turn error strings into localized messages and fall back
 * to a generic text that includes the raw error.
 */
using UnityEngine;
using System;
using DG.Tweening;
using PB;

public class UIInfoPanel : BaseUIInfoPanelView , IForward, IModalless
{
	Action _confirmCallback;
	Action _cancelCallback;
	Action _closeCallback;

	/// <summary>
	/// Does nothing, so tapping outside never dismisses the dialog.
	/// </summary>
	public void onMaskClick(){
	}
	
	protected override void OnButtonClick(GameObject go)
	{
		// The panel closes before the callback runs.
		ViewMgr.Close<UIInfoPanel>();
		
		if(go == mCloseBtn.gameObject)
		{
			if (_closeCallback != null) 
				_closeCallback();
		}
		else if(go == mConfirmBtn.gameObject)
		{
			if (_confirmCallback != null) 
				_confirmCallback();
		}
		else if(go == mCancelBtn.gameObject)
		{
			if (_cancelCallback != null) 
				_cancelCallback();
		}
	}
	
	protected override void OnAppearEffect(Action effectEndCallBack)
	{
		this.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
		Tweener t =this.transform.DOScale(new Vector3(1.0f,1.0f,1.0f), 0.3f);
		t.SetEase(Ease.OutBack);
		
		if (effectEndCallBack != null)
		{
			t.OnComplete(effectEndCallBack.Invoke);
		}
	}
	
	public void setDebugTxt(string info){
	}
	
	void setContent(string title, string description, string confirmLabel,
		Action confirmCallback = null,
		bool showCloseBtn = false, Action closeCallback = null,
		string cancelLabel = null, Action cancelCallback = null)
	{
		mTitleTxt.text = title;
		mInfoTxt.text = description;

		// The input field is always hidden.
		mInputField.gameObject.SetActive(false);
		
		ViewMgr.setButtonLabel(mConfirmBtn, confirmLabel);
		ComTutorialName.setName(mConfirmBtn.gameObject, "____al____");
		if(confirmCallback != null) 
			_confirmCallback = confirmCallback;
		
		// When the close button is shown, it falls back to the cancel callback if no close
		// callback is given. A null callback argument keeps the earlier one.
		if(showCloseBtn)
		{
			if(closeCallback != null) 
				_closeCallback = closeCallback;
			else if(cancelCallback != null) 
				_closeCallback = cancelCallback;
		}
		else
		{
			mCloseBtn.gameObject.SetActive(false);
		}
		
		// A null label hides the cancel button.
		if(cancelLabel == null)
			mCancelBtn.gameObject.SetActive(false);
		else
			ViewMgr.setButtonLabel(mCancelBtn, cancelLabel);
		
		if(cancelCallback != null) 
			_cancelCallback = cancelCallback;
	}
	
	/// <summary>
	/// The tutorial name is set again after setContent, so the confirm button ends with that name.
	/// </summary>
	public static UIInfoPanel show(string title, string description, string confirmLabel,
		Action confirmCallback = null,
		bool showCloseBtn = false, Action closeCallback = null,
		string cancelLabel = null, Action cancelCallback = null)
	{
		UIInfoPanel panel = ViewMgr.Open<UIInfoPanel>() as UIInfoPanel;
		panel.setContent(title, description, confirmLabel, confirmCallback, showCloseBtn, closeCallback, cancelLabel, cancelCallback);
		ComTutorialName.setName(panel.mConfirmBtn.gameObject, "____al____");
		return panel;
	}
	
	/// <summary>
	/// For "RpcBatchError" the suffix is parsed as a code: "RpcBatchError2" gives 2, the
	/// multiple-login text. An unknown or unparsable code falls through to the generic text. Null
	/// or empty input also returns the generic text.
	/// </summary>
	public static string getErrorDesc(string error)
	{
		if(!string.IsNullOrEmpty(error))
		{
			if(error.StartsWith("RpcBatchError")){
				int code = 0;
				bool ret = System.Int32.TryParse(error.Substring("RpcBatchError".Length), out code);
				if(ret){
					switch(code){
					case 1:
						return LangManager.inst.getText("ERROR_BANNED");
					case 2:
						return LangManager.inst.getText("ERROR_MULTIPLE LOGIN_DESC");
					}
				}
			}else if(error.StartsWith("RpcHttpError")){
				// Connection errors keep the raw error string below the message.
				return LangManager.inst.getText("GAME_ERROR_CONNECTION") + "\n" + error;
            }else if(error == "debugBillingError"){
                return "Don't worry this is not a bug.You have test item in you account, Please close this app manually and lanch again. You may have to do this more than one time. Sorry";
            }else if(error == "RpcMaintenance"){
                return LangManager.inst.getText("MAINTENANCE_ENTER");
            }
		}

		return LangManager.inst.getText("GAME_ERROR_DESC") + "\n" + error;
    }
	
	/// <summary>
	/// Compares against the AccountData constants. Null or unmatched input returns the account
	/// error text followed by the raw error.
	/// </summary>
	public static string getErrorIdentity(string error)
	{
		if(error != null)
		{
			if(error.StartsWith(AccountData.ERROR_HTTP))
				return LangManager.inst.getText("GAME_ERROR_CONNECTION") + "\n" + error;
			else if(error == AccountData.ERROR_CODE_MAINTAINANCE)
                return LangManager.inst.getText("MAINTENANCE_ENTER");
			else if(error == AccountData.ERROR_CODE_USER_BANNED)
                return LangManager.inst.getText("ERROR_BANNED");
		}
		
		return LangManager.inst.getText("GAME_ERROR_DESC_ACCOUNT") + "\n" + error;
    }
}

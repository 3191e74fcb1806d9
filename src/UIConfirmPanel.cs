/*
 * Displays a dialog with a title, a description and up to three buttons. setHandler sets the
 * labels and stores the callbacks, and setContent shows a cost with before and after values. Any
 * click closes the panel first and then runs the callback of the clicked button. The panel appears
 * by scaling from 0.9 to 1 over 0.3 s with an OutBack ease.
 */
using UnityEngine;
using System;
using DG.Tweening;
using PB;

public class UIConfirmPanel : BaseUIConfirmPanelView , IForward, IModalless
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
		ViewMgr.Close< UIConfirmPanel >();
		
		if(go == mCloseBtn.gameObject) {
			if(_closeCallback != null) 
				_closeCallback();
		}
		else if(go == mConfirmBtn.gameObject) {
			if(_confirmCallback != null) 
				_confirmCallback();
		}
		else if(go == mCancelBtn.gameObject) {
			if(_cancelCallback != null) 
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
	
	public void setHandler(string title, string description, string confirmLabel,
		Action confirmCallback = null,
		bool showCloseBtn = false, Action closeCallback = null,
		string cancelLabel = null, Action cancelCallback = null) {
		
		mTitleTxt.text = title;
		mInfoTxt.text = description;
		ViewMgr.setButtonLabel(mConfirmBtn, confirmLabel);
		// A null argument keeps any previously stored callback.
		if(confirmCallback != null) 
			_confirmCallback = confirmCallback;
		
		// When the close button is shown, it falls back to the cancel callback if no close
		// callback is given.
		if(showCloseBtn) {
			if(closeCallback != null) 
				_closeCallback = closeCallback;
			else if(cancelCallback != null) 
				_closeCallback = cancelCallback;
		}else
			mCloseBtn.gameObject.SetActive(false);
		
		// A null label hides the cancel button.
		if(cancelLabel == null)
			mCancelBtn.gameObject.SetActive(false);
		else
			ViewMgr.setButtonLabel(mCancelBtn, cancelLabel);
		
		if(cancelCallback != null) 
			_cancelCallback = cancelCallback;
	}
	
	public void setContent(PropertyItemBean cost, int current, int after, string currentLabel, string afterLabel) {
		IconMgr.setIconInImage(mCostIcon, cost.id, false, true);
		mCostNumTxt.text = cost.count.ToString();
		mCurrentLabelTxt.text = currentLabel;
		mAfterLabelTxt.text = afterLabel;
		
		mCurrentNumTxt.text = current.ToString();
		mAfterNumTxt.text = after.ToString();
		
		// Confirm is enabled only when the user holds enough of the cost item.
		ViewMgr.setButtonEnabled(mConfirmBtn, GameUser.inst.property.isEnough(cost));
	}
}

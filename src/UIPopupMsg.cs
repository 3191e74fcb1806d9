/*
 * A general message popup with a title, text, a confirm button and an optional cancel button,
 * opened through show or showForDiamondPay. setContent creates both buttons in the button
 * container on each call and wires their clicks to OnButtonClick. OnButtonClick runs the matching
 * callback and closes the popup, and callbackBeforeClose decides whether the close comes before or
 * after the callback. A topbar is added hidden when the popup opens and can be toggled through
 * withTopbat.
 */
using System;
using PB;
using VALRARIX;
using UnityEngine;
using DG.Tweening;

public class UIPopupMsg : BaseUIPopupMsgView, IForward, IModalless
{
	ComMonsterTopBar _topbar;

	public ComGameButton mCloseBtn;
	public ComGameButton mCancelBtn;
	public ComGameButton mConfirmBtn;

	/// <summary>
	/// When false, the popup closes before the callback runs; when true, the callback runs first.
	/// setContent resets it to false, so set it after show returns.
	/// </summary>
	public bool callbackBeforeClose = false;

	private Action _confirmCallback;
	private Action _cancelCallback;
	private Action _closeCallback;

	private string _confirmBtnAsset;

	public UIPopupMsg()
	{
	}

	public void onMaskClick()
	{
	}

	protected override void OnOpened()
	{
		base.OnOpened();
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform, null);
		_topbar.backBtn.gameObject.SetActive(false);
		_topbar.gameObject.SetActive(false);
	}

	protected override void OnButtonClick(GameObject go)
	{
		// Any click, including the close button, closes the popup; only confirm and cancel also
		// run a callback.
		if(!callbackBeforeClose)
		{
			ViewMgr.Close<UIPopupMsg>();
		}
		
		if(go == mConfirmBtn.gameObject)
        {
            if (_confirmCallback != null)
            {
                _confirmCallback();
            }
        }
        else if(go == mCancelBtn.gameObject)
        {
            if (_cancelCallback != null)
            { 
				_cancelCallback();
			}
		}

		if(callbackBeforeClose)
		{
			ViewMgr.Close<UIPopupMsg>();
		}

	}

	protected override void OnAppearEffect(Action effectEndCallBack)
	{
		Vector3 posLeft = mLeftContainer.transform.localPosition;
		// The left side slides in from 600 units to the left after 0.1 s, and the right side from
		// 1000 units to the right after 0.2 s, each over 0.3 s.
		mLeftContainer.transform.localPosition = new Vector3(posLeft.x-600, posLeft.y, posLeft.z);
		Tweener twnr = mLeftContainer.transform.DOLocalMoveX (posLeft.x, 0.3f);
		twnr.SetDelay(0.1f);

		Vector3 posRight = mRightContainer.transform.localPosition;
		mRightContainer.transform.localPosition = new Vector3(posRight.x+1000, posRight.y, posRight.z);
		Tweener twnr2 = mRightContainer.transform.DOLocalMoveX (posRight.x, 0.3f);
		twnr2.SetDelay(0.2f);
		if (effectEndCallBack != null) {
			// 0.5 s is when the later tween ends (0.2 s delay plus 0.3 s), so the callback fires
			// after both tweens have settled.
			RpcProxyDelegator.getInst().delayCall(0.5f,effectEndCallBack);
		}
	}

    void setContent(string title, string description, string confirmLabel, Action confirmCallback = null, string cancelLabel = null, Action cancelCallback = null)
    {

		callbackBeforeClose = false;

        mTitleTxt.text = title;
        mContentTxt.text = description;

        // The confirm button is built from _confirmBtnAsset, so that field must be set before
        // setContent runs; showForDiamondPay does this.
        mConfirmBtn = ViewMgr.addComponentToContainer<ComGameButton>(mBtnContainer, _confirmBtnAsset);
        mCancelBtn = ViewMgr.addComponentToContainer<ComGameButton>(mBtnContainer, null);

        EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(mCancelBtn.gameObject).onClick = OnButtonClick;

        ViewMgr.setButtonLabel(mConfirmBtn.button, confirmLabel);
        if (confirmCallback != null)
        {
            _confirmCallback = confirmCallback;
        }
        // A null cancel label hides the cancel button, leaving confirm as the only choice.
        if (cancelLabel == null)
        {
            mCancelBtn.gameObject.SetActive(false);
        }
        else
        {
            ViewMgr.setButtonLabel(mCancelBtn.button, cancelLabel);
        }
        if (cancelCallback != null)
        {
            _cancelCallback = cancelCallback;
        }
    }

	/// <summary>
	/// Reads _topbar, which exists only after OnOpened has run.
	/// </summary>
	public bool withTopbat{
		get{
			return _topbar.gameObject.activeSelf;
		}
		set{
			_topbar.gameObject.SetActive(value);
		}
	}

    public static UIPopupMsg show(string title, string description, string confirmLabel, Action confirmCallback = null, string cancelLabel = null, Action cancelCallback = null)
    {
        UIPopupMsg panel = ViewMgr.Open<UIPopupMsg>();
        panel.setContent(title, description, confirmLabel, confirmCallback, cancelLabel, cancelCallback);
        return panel;
    }

    public static UIPopupMsg showForDiamondPay(string title, string description, string confirmLabel, Action confirmCallback = null, string cancelLabel = null, Action cancelCallback = null)
    {
        UIPopupMsg panel = ViewMgr.Open<UIPopupMsg>();
        panel._confirmBtnAsset = "ComGameButtonDiamond";
        panel.setContent(title, description, confirmLabel, confirmCallback, cancelLabel, cancelCallback);
        return panel;
    }
	protected override void OnClosed()
	{
	}

}

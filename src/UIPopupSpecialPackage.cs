/*
 * Offers the starter bundle for purchase. OnStarted looks up the product and fills the labels,
 * including the days left and the display price. Confirm starts a purchase through Biller. On
 * success the mailbox is checked before the popup closes and a done message appears. On failure an
 * error message appears unless the user cancelled. Both outcome paths hide the loading view.
 */
using VALRARIX;
using UnityEngine;

public class UIPopupSpecialPackage : BaseUIPopupSpecialPackageView, IBackground, IForward, IModalless {
	/// <summary>
	/// Assigned in OnStarted; the Confirm branch reads product.id from it.
	/// </summary>
	private BillingProduct product;

	public void onMaskClick() {

	}

	protected override void OnCreated() {
		base.OnCreated();
		// Listeners are attached to the inner button objects, which are the objects OnButtonClick
		// compares against.
		EventTriggerListener.Get( mCancelBtn.button.gameObject ).onClick = this.OnButtonClick;
		EventTriggerListener.Get( mConfirmBtn.button.gameObject ).onClick = this.OnButtonClick;
	}

	protected override void OnOpened() {
		base.OnOpened();
	}

	protected override void OnButtonClick( GameObject go ) {

		if ( go == mCancelBtn.button.gameObject ) {
			ViewMgr.Close<UIPopupSpecialPackage>();
		}
		else if ( go == mConfirmBtn.button.gameObject ) {
			Biller.Instance.Purchase( product.id, onBillingOK, onBillingFail );
		}
	}

	private void onBillingOK() {
		// The popup closes only once checkMails calls back, in onMailChecked.
		GameUser.inst.modelMailBox.checkMails( onMailChecked );
	}


	private void onMailChecked() {
		ViewMgr.hideLoading();
		ViewMgr.Close<UIPopupSpecialPackage>();
		UIInfoPanel.show( LangManager.inst.getText( "BUNDLE_DONE_TITLE" ), LangManager.inst.getText( "BUNDLE_DONE_DESC" ), LangManager.inst.getText( "BTN_OK" ) );
	}

	private void onBillingFail( string reason ) {
		ViewMgr.hideLoading();
		// The reason arrives as a string and is compared with the enum's name. A user cancel only
		// hides the loading view, with no message.
		if ( reason == Unibill.PurchaseFailureReason.UserCancelled.ToString() ) {
			//do nothing
		}
		else {
			UIInfoPanel.show( LangManager.inst.getText( "UI_BILLING_ERROR_TITLE" ), LangManager.inst.getText( "UI_BILLING_ERROR_DESC" ) + "(" + reason + ")", LangManager.inst.getText( "BTN_OK" ) );
		}
	}

	public static int getLeftDay() {
		// Days left equals expireDays minus DaysSinceInstall, for example 7 - 3 = 4. The result
		// reaches zero on the last day and goes negative after that.
		return GameUser.inst.DynamicServerData.starterBundle.expireDays - GameUser.inst.DaysSinceInstall;
	}

	protected override void OnStarted() {
		product = BillingHelper.getBilldingProduct( "starter_bundle_01" );
		SetBackgroundOverlay( "monsterList_bg" );
		// Adds one before display, so a value of 4 shows 5 and the last day, 0, shows 1.
		mBottomLabel.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_BOTTOM_LABEL", ( getLeftDay() + 1 ).ToString() );
		mTitleTxt.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_TITLE" );
		ViewMgr.setButtonLabel( mCancelBtn.button, LangManager.inst.getText( "BTN_CANCEL" ) );
		ViewMgr.setButtonLabel( mConfirmBtn.button , BillingHelper.getDisplayPrice( product.id ));

		mItem1Label.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_1" );
		mItem2Label.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_2" );
		mItem3Label.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_3" );
		mItem4Label.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_4" );
		mItem5Label.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_5" );
		mItem4starTxt1.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_4_1" );
		mItem4starTxt2.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_4_2" );
		mItem5starTxt1.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_5_1" );
		mItem5starTxt2.text = LangManager.inst.getText( "UI_SPECIAL_PACKAGE_ITEM_5_2" );
	}

	private void Update() {
	}

	private void OnGUI() {

	}


	protected void OnDestroy() {
	}
}

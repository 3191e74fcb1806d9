/*
 * Lists special-deal products in a popup, one slot per product. getSpecialBundle filters the
 * biller's products by id prefix. getBeanBundle then matches each product to the server-side
 * bundle data by product id. OnStarted creates a slot for each product and disables its buy button
 * when the bundle is already bought.
 */
using VALRARIX;
using System.Collections.Generic;
using UnityEngine;

public class UIPopupSpecialDeal : BaseUIPopupSpecialDealView, IBackground, IForward, IModalless {
	private List<BillingProduct> billingList = new List<BillingProduct>( );

	public void onMaskClick() {
	}

	protected override void OnCreated() {
		base.OnCreated();

	}

	protected override void OnOpened() {
		base.OnOpened();

	}

	protected override void OnButtonClick( GameObject go ) {
		if ( go == mCloseBtn.gameObject ) {
			ViewMgr.Close<UIPopupSpecialDeal>();
		}

	}

	public static List<BillingProduct> getSpecialBundle( bool canBuy = false ) {
		List<BillingProduct> retValue = new List<BillingProduct>( );
		foreach ( var billingItem in Biller.Instance.billingProducts.Values ) {
			// IndexOf returning 0 means the id starts with "special_deal", so "special_deal_2" is
			// kept and "x_special_deal" is skipped.
			if ( billingItem.id.IndexOf( "special_deal" ) == 0 ) {
				// With canBuy false every prefixed product is kept. With canBuy true, ids already
				// in boughtBundles are left out.
				if ( canBuy == false ) {
					retValue.Add( billingItem );
				}
				if ( canBuy == true && GameUser.inst.boughtBundles.IndexOf( billingItem.id ) == -1 ) {
					retValue.Add( billingItem );
				}
			}

		}
		return retValue;
	}

	/// <summary>
	/// Linear search that returns the first deal whose productId equals id, or null when none
	/// matches. A null result is passed on to setItem as it stands.
	/// </summary>
	public static BeanBundle getBeanBundle( string id ) {
		for ( int i = 0; i < GameUser.inst.DynamicServerData.specialDeals.Count; i++ ) {
			if ( id == GameUser.inst.DynamicServerData.specialDeals[ i ].productId ) {
				return GameUser.inst.DynamicServerData.specialDeals[ i ];
			}
		}
		return null;
	}

	protected override void OnStarted() {
		// Passing false keeps bought bundles in the list, so they still appear with the buy button
		// disabled below.
		billingList = getSpecialBundle( false );
		mTitleTxt.text = LangManager.inst.getText( "SPECIAL_BUNDLE_TITLE" );
		SetBackgroundOverlay( "monsterList_bg" );
		for ( int i = 0; i < billingList.Count; i++ ) {
			BeanBundle beanBundle = getBeanBundle( billingList[ i ].id );
			ComSpecialDealSlot comSpecialDealSlot = ViewMgr.addComponentToContainer<ComSpecialDealSlot>( mItemContainer );
			comSpecialDealSlot.setItem( beanBundle, billingList[ i ], i );
			if ( GameUser.inst.boughtBundles.IndexOf( billingList[ i ].id ) != -1 ) {
				comSpecialDealSlot.buyBtn.interactable = false;
			}
		}
	}

	private void Update() {

	}

	private void OnGUI() {

	}


	protected void OnDestroy() {

	}
}

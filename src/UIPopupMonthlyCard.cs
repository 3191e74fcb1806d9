/*
 * Offers a monthly card for purchase or, while a card is active, shows the days left. OnStarted
 * looks up the "month_card_1" product and draws the content. updateContent picks the purchase
 * layout once 30 or more days have passed since the last purchase, and the days-left layout
 * otherwise. Confirm starts a purchase through the billing library. Both the success and failure
 * callbacks hide the loading indicator; success also records the server time as the purchase time
 * and redraws the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PB;
using Unibill;

public class UIPopupMonthlyCard : BaseUIPopupMonthlyCardView, IForward, IModalless
{
    public UIPopupMonthlyCard()
    {
    }
    
    /// <summary>
    /// Null until OnStarted runs; confirm shows a billing error while it is null.
    /// </summary>
    private ConfigBillingProduct product = null;

    public void onMaskClick()
    {
    }
    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mCancelBtn.gameObject)
        {
            ViewMgr.Close<UIPopupMonthlyCard>();
        }
        else if (go == mConfirmBtn.gameObject)
        {
            if (product == null || !BillingHelper.canBuy(product.id))
            {
                UIInfoPanel.show(LangManager.inst.getText("UI_BILLING_ERROR_TITLE"), LangManager.inst.getText("UI_BILLING_ERROR_DESC"), LangManager.inst.getText("BTN_OK"));
            }
            else
            {
                ViewMgr.showLoading();
                Biller.Instance.Purchase(product.id, onBillingOK, onBillingFail);
            }
        }
    }

    void updateContent()
    {
        int day = (int)ComMainMenuButton.dayFromBuyMonthCard();
        if (day >= 30)
        {
            mPercent.gameObject.SetActive(true);
            mCancelBtn.gameObject.SetActive(true);
            mConfirmBtn.gameObject.SetActive(true);
            mOldPriceLabel.gameObject.SetActive(true);
            mPriceLabel.gameObject.SetActive(true);

            mDayLeft.gameObject.SetActive(false);
            mTitleTxt.text = LangManager.inst.getText("UI_MONTHLY_CARD_PANEL_TITLE");
            mDescLabel.text = LangManager.inst.getText("UI_MONTHLY_CARD_PANEL_DESC");
            mPriceLabel.text = LangManager.inst.getText("UI_MONTHLY_CARD_PANEL_PRICE", new object[] { BillingHelper.getDisplayPrice(product.id) });
            // The struck-through old price is the current price divided by 0.3, so the real price
            // reads as 30% of it: 2.99 gives 9.97 after "F2" rounding.
            float newPrice = BillingHelper.getDisplayPriceFloat(product.id) / 0.3f;
            mOldPriceLabel.gameObject.SetActive(true);
            // The currency prefix is taken from the localized price string, so the old price
            // carries the same symbol.
            mOldPriceLabel.text = getPricePrefix(BillingHelper.getDisplayPrice(product.id)) + newPrice.ToString("F2");

            ViewMgr.setButtonLabel(mCancelBtn, LangManager.inst.getText("BTN_CANCEL"));
            ViewMgr.setButtonLabel(mConfirmBtn, LangManager.inst.getText("BTN_BUY"));
        }
        else
        {
            mDayLeft.gameObject.SetActive(true);
            mPercent.gameObject.SetActive(false);
            mOldPriceLabel.gameObject.SetActive(false);
            mConfirmBtn.gameObject.SetActive(false);
            mPriceLabel.gameObject.SetActive(false);

            mTitleTxt.text = LangManager.inst.getText("UI_MONTHLY_CARD_PANEL_TITLE");
            mDescLabel.text = LangManager.inst.getText("UI_MONTHLY_CARD_PANEL_DESC_2");
            // Days left count down from 30, so a card bought 12 days ago shows 18. Only the cancel
            // button stays, relabelled OK.
            mDayLeft.text = LangManager.inst.getText("UI_MONTHLY_CARD_PANEL_PRICE_2", new object[] { (30 - day).ToString() });
            ViewMgr.setButtonLabel(mCancelBtn, LangManager.inst.getText("BTN_OK"));
        }
    }

    void onBillingOK()
    {
        ViewMgr.hideLoading();
        ComShopItem.tempRewardAnim(product.rewards, mConfirmBtn.gameObject);
        // Records the server time in milliseconds as the purchase time before the content is
        // redrawn.
        GameUser.inst.monthlyCardTime = (ulong)RpcProxy.inst.getServerTimeMS();

        updateContent();
        UIMainScene scene = ViewMgr.Get<UIMainScene>();
        if (scene != null)
        {
            scene.updateButtonState();
        }
    }

    public static string getPricePrefix(string thePrice)
    {

        // Returns everything before the first digit 1 to 9, dot or comma: "$2.99" gives "$".
        int num = thePrice.IndexOfAny("123456789.,".ToCharArray());
        return thePrice.Substring(0, num);
    }

    void onBillingFail(string reason)
    {
        ViewMgr.hideLoading();
        // A user cancel closes silently; any other failure shows its reason in parentheses.
        if (reason == PurchaseFailureReason.UserCancelled.ToString())
        {
            return;
        }
        UIInfoPanel.show(LangManager.inst.getText("UI_BILLING_ERROR_TITLE"), LangManager.inst.getText("UI_BILLING_ERROR_DESC") + "(" + reason + ")", LangManager.inst.getText("BTN_OK"));
    }

    protected override void OnStarted()
    {
        product = GamePropertyPool.inst.beanData.configBillingProductMap.ValueForKey("month_card_1");
        updateContent();
    }

    void Update()
    {
    }

    void OnGUI()
    {
    }

    protected void OnDestroy()
    {
    }
}

/*
 * The iOS store back end on top of UnibillBiller. It supplies the "ios" biller code and the Apple
 * extensions. When a purchase arrives without a receipt, it refreshes the app receipt and forwards
 * the purchase to Biller's OnPurchased once the refresh succeeds. It also refreshes the receipt
 * before restoring transactions.
 */
using System;
using UnityEngine;

class IOSUniBiller : UnibillBiller {
    Unibill.IAppleExtensions appleExtensions;

    public IOSUniBiller() {
        
    }

    public override string BillerCode {
        get { return BILLER_CODE_IOS; }
    }

    public override void Initialise() {
        base.Initialise();
        // appleExtensions stays null until Initialise has run; RestoreTransactions and the receipt
        // refresh both use it.
        appleExtensions = Unibiller.getAppleExtensions();
    }

    override protected void OnPurchased(Unibill.PurchaseEvent purchaseEvent) {
        // Purchases with no receipt are forwarded only after a refresh succeeds, and the refreshed
        // token is used as the receipt.
        if (string.IsNullOrEmpty(purchaseEvent.Receipt)) {
            RefreshAppReceiptForPurchaseEvent(purchaseEvent);
            return;
        }

        OnPurchased(purchaseEvent.PurchasedItem.Id, purchaseEvent.TransactionId, purchaseEvent.Receipt,
            purchaseEvent.PurchasedItem.priceInLocalCurrency, purchaseEvent.PurchasedItem.isoCurrencySymbol);
    }

    public override void RestoreTransactions() {
        appleExtensions.refreshAppReceipt();
        base.RestoreTransactions();
    }

    private void RefreshAppReceiptForPurchaseEvent(Unibill.PurchaseEvent purchaseEvent) {
        // The handlers are declared first so that each lambda can unsubscribe both of them. Only
        // one outcome is handled, and handlers do not pile up across purchases. On failure the
        // purchase is only logged and is not passed on to Biller.
        Action<string> onRefreshed = null;
        Action onFailed = null;

        onRefreshed = (string token) => {
            appleExtensions.onAppReceiptRefreshed -= onRefreshed;
            appleExtensions.onAppReceiptRefreshFailed -= onFailed;

            OnPurchased(purchaseEvent.PurchasedItem.Id, purchaseEvent.TransactionId, token,
                purchaseEvent.PurchasedItem.priceInLocalCurrency,
                purchaseEvent.PurchasedItem.isoCurrencySymbol);
        };

        onFailed = () => {
            appleExtensions.onAppReceiptRefreshed -= onRefreshed;
            appleExtensions.onAppReceiptRefreshFailed -= onFailed;
            Debug.LogError("[IOSUniBiller RefreshAppReceiptForPurchaseEvent] Failed to refresh app receipt.");
        };

        appleExtensions.onAppReceiptRefreshed += onRefreshed;
        appleExtensions.onAppReceiptRefreshFailed += onFailed;
        appleExtensions.refreshAppReceipt();
    }
}

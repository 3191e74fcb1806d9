using System;
using UnityEngine;
using Unibill;

/// <summary>
/// Store billing through Unibill (Google Play here; IOSUniBiller adds the App Store receipt).
/// The store's answers are handed on to Biller, which verifies purchases with the server.
/// </summary>
public class UnibillBiller : Biller {
    private bool _listening;

    public override string BillerCode {
        get { return BILLER_CODE_GOOGLE_PLAY; }
    }

    /// <summary>
    /// Runs at each pass through the loading scene; the store's events are listened to once.
    /// </summary>
    public override void Initialise() {
        if (!_listening) {
            _listening = true;
            Unibiller.onBillerReady += OnBillerReady;
            Unibiller.onPurchaseCompleteEvent += OnPurchased;
            Unibiller.onPurchaseFailed += OnPurchaseFailed;
            Unibiller.onPurchaseDeferred += OnPurchaseDeferred;
            Unibiller.onTransactionsRestored += OnTransactionsRestored;
        }
        Unibiller.Initialise();
    }

    protected override void StartPurchase(string productId, string developerPayload = "") {
        Unibiller.initiatePurchase(productId, developerPayload);
    }

    // Unibill closes a store transaction itself once the purchase event has been handled.
    protected override void FinishPurchase(string productId, string transactionId) {
    }

    public override void RestoreTransactions() {
        Unibiller.restoreTransactions();
    }

    public override void ClearTransactions() {
        Unibiller.clearTransactions();
    }

    protected virtual void OnPurchased(PurchaseEvent purchaseEvent) {
        OnPurchased(purchaseEvent.PurchasedItem.Id, purchaseEvent.TransactionId, purchaseEvent.Receipt,
            purchaseEvent.PurchasedItem.priceInLocalCurrency, purchaseEvent.PurchasedItem.isoCurrencySymbol);
    }

    /// <summary>
    /// The store's product list becomes billingProducts; billing is available unless the store
    /// failed outright.
    /// </summary>
    private void OnBillerReady(UnibillState state) {
        Available = state != UnibillState.CRITICAL_ERROR;
        billingProducts.Clear();
        foreach (PurchasableItem item in Unibiller.AllPurchasableItems) {
            BillingProduct product = new BillingProduct();
            product.id = item.Id;
            product.type = item.PurchaseType;
            product.localizedTitle = item.localizedTitle;
            product.localizedDescription = item.localizedDescription;
            product.localizedPrice = item.localizedPriceString;
            product.localPrice = item.priceInLocalCurrency;
            product.currency = item.isoCurrencySymbol;
            billingProducts[item.Id] = product;
        }
    }

    private void OnPurchaseFailed(PurchasableItem item, PurchaseFailureReason reason) {
        OnFailed(item.Id, reason.ToString());
    }

    private void OnPurchaseDeferred(PurchasableItem item) {
        OnDeferred(item.Id);
    }
}

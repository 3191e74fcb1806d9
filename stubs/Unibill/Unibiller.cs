// Stand-in for Unibill's Unibiller (the store billing service). Billing is not rebuilt: the store lists the
// products of the inventory this stand-in ships (unibillInventory.json, the game's product ids with their store
// titles and prices), none is bought, and every purchase ends failed (unpaid). Only a test's own call to
// TestOnlyCompletePurchase makes a purchase succeed; no game or host path calls it.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Unibill;

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
    public static event Action<PurchasableItem, PurchaseFailureReason> onPurchaseFailed;
    public static event Action<PurchasableItem> onPurchaseDeferred;
    public static event Action<bool> onTransactionsRestored;

    private static readonly AppleExtensions _apple = new AppleExtensions();

    static Unibiller()
    {
        // A test's EngineLoop.Reset destroys the game's billers, so their listeners go too.
        UnityEngine.EngineLoop.Resetting += () =>
        {
            onBillerReady = null;
            onPurchaseCompleteEvent = null;
            onPurchaseFailed = null;
            onPurchaseDeferred = null;
            onTransactionsRestored = null;
        };
    }

    private static PurchasableItem[] _inventory;

    public static PurchasableItem[] AllPurchasableItems
    {
        get
        {
            if (_inventory == null)
            {
                using (var reader = new StreamReader(typeof(Unibiller).Assembly.GetManifestResourceStream("unibillInventory.json")))
                    _inventory = JsonConvert.DeserializeObject<PurchasableItem[]>(reader.ReadToEnd(), new StringEnumConverter());
            }
            return _inventory;
        }
    }

    public static void Initialise()
    {
        if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
    }

    public static void initiatePurchase(string productId, string developerPayload = "")
    {
        if (onPurchaseFailed != null) onPurchaseFailed(new PurchasableItem(productId), PurchaseFailureReason.PaymentDeclined);
    }

    public static void restoreTransactions()
    {
        if (onTransactionsRestored != null) onTransactionsRestored(true);
    }

    public static void clearTransactions()
    {
    }

    public static IAppleExtensions getAppleExtensions()
    {
        return _apple;
    }

    /// <summary>Tests only: the store reports a paid purchase of productId.</summary>
    public static void TestOnlyCompletePurchase(string productId, string transactionId, string receipt, decimal price, string currency)
    {
        var item = new PurchasableItem(productId) { priceInLocalCurrency = price, isoCurrencySymbol = currency };
        if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent(new PurchaseEvent(item, transactionId, receipt));
    }

    private class AppleExtensions : IAppleExtensions
    {
        public event Action<string> onAppReceiptRefreshed;
        public event Action onAppReceiptRefreshFailed;

        public void refreshAppReceipt()
        {
            if (onAppReceiptRefreshFailed != null) onAppReceiptRefreshFailed();
        }
    }
}

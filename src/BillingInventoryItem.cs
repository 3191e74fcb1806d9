/*
 * Holds one store purchase that arrived before Biller.setReadyToConsume, keeping every value
 * startConsume later needs to verify it.
 */
using UnityEngine;

public class BillingInventoryItem {
    public string productId;
    public string transactionId;
    public string receipt;
    public decimal localPrice;
    public string localCurrency;

    public BillingInventoryItem(string productId, string transactionId, string receipt, decimal localPrice, string localCurrency) {
        this.productId = productId;
        this.transactionId = transactionId;
        this.receipt = receipt;
        this.localPrice = localPrice;
        this.localCurrency = localCurrency;
    }
}

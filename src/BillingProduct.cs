/// <summary>
/// Store product data that Biller keeps in billingProducts under its id.
/// </summary>
public class BillingProduct {
    public string id;
    public PurchaseType type;
    public string localizedTitle;
    public string localizedDescription;
    public string localizedPrice;
    public decimal localPrice;
    public string currency;
}

// Stand-in for Unibill's PurchasableItem (a store product as a purchase event names it).
public class PurchasableItem
{
    public string Id;
    public PurchaseType PurchaseType;
    public string localizedTitle = "";
    public string localizedDescription = "";
    public string localizedPriceString = "";
    public decimal priceInLocalCurrency;
    public string isoCurrencySymbol = "";

    public PurchasableItem(string id)
    {
        Id = id;
    }
}

// Stand-in for Unibill's PurchaseType (the store kind of a product).
public enum PurchaseType
{
    Consumable,
    NonConsumable,
}

// Stand-in for Unibill's PurchaseEvent (a completed store purchase).
namespace Unibill
{
    public class PurchaseEvent
    {
        public PurchasableItem PurchasedItem { get; private set; }
        public string Receipt { get; private set; }
        public string TransactionId { get; private set; }

        public PurchaseEvent(PurchasableItem item, string transactionId, string receipt)
        {
            PurchasedItem = item;
            TransactionId = transactionId;
            Receipt = receipt;
        }
    }
}

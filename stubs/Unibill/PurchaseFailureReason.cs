// Stand-in for Unibill's PurchaseFailureReason.
namespace Unibill
{
    public enum PurchaseFailureReason
    {
        UserCancelled,
        PaymentDeclined,
    }
}

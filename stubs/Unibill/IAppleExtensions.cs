// Stand-in for Unibill's IAppleExtensions (App Store receipt refresh).
using System;

namespace Unibill
{
    public interface IAppleExtensions
    {
        event Action<string> onAppReceiptRefreshed;
        event Action onAppReceiptRefreshFailed;
        void refreshAppReceipt();
    }
}

// Stands in for the ad attribution tracker (purchase events for ad campaigns): records nothing here.
// A MonoBehaviour, as the game reaches it through MonoBehaviorSingleton<AdsTracking>.
public class AdsTracking : UnityEngine.MonoBehaviour {
    public void TrackPurchase(string productId, decimal price, string currency) {
    }
}

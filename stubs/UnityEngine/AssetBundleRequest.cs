// Stands in for Unity's UnityEngine.AssetBundleRequest: an asset load that is done at once.
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) { this.asset = asset; m_Done = true; }
        public Object asset { get; }
    }
}

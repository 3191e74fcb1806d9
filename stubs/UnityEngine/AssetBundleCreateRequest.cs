// Stands in for Unity's UnityEngine.AssetBundleCreateRequest: a bundle load that is done at once.
namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle) { assetBundle = bundle; m_Done = true; }
        public AssetBundle assetBundle { get; }
    }
}

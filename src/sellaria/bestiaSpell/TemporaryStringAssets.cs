namespace sellaria.bestiaSpell
{
	/// <summary>
	/// The manifest of the bundles shipped inside the app, per platform, in the form of the CDN's
	/// hash.bytes; "_bl_" lists the bundles present in the app. None are shipped, so every bundle
	/// comes from the CDN.
	/// </summary>
	public static class TemporaryStringAssets
	{
		public const string BUNDLE_CONFIG_ON_ANDROID = "{\"android\":{\"_bl_\":\"\"}}";
		public const string BUNDLE_CONFIG_ON_IOS = "{\"ios\":{\"_bl_\":\"\"}}";

		/// <summary>
		/// Editor manifests by build name; none.
		/// </summary>
		public static string GetBUNDLE_CONFIG_ON_EDITOR()
		{
			return "{}";
		}
	}
}

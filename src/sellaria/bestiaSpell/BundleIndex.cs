using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace sellaria.bestiaSpell
{
	/// <summary>
	/// The index of which bundle holds which resource, read from its JSON text
	/// ({"bundle_list":[{"name":…,"res_list":[…]}]}).
	/// </summary>
	public class BundleIndex
	{
		public List<BundleDesc> bundle_list = new List<BundleDesc>();

		public static BundleIndex ReadBundleIndex(byte[] buffer)
		{
			return JsonConvert.DeserializeObject<BundleIndex>(Encoding.UTF8.GetString(buffer));
		}
	}
}

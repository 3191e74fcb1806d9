using System.Collections.Generic;

namespace sellaria.bestiaSpell
{
	/// <summary>
	/// One bundle of the bundle index: its name and the resources it holds.
	/// </summary>
	public class BundleDesc
	{
		public string name;
		public List<string> res_list = new List<string>();
	}
}

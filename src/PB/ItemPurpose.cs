namespace PB
{
	/// <summary>
	/// The purposes the reward calls take are the global ItemPurpose values.
	/// </summary>
	public static class ItemPurpose
	{
		/// <summary>
		/// It aliases the global enum member, so both names compare equal.
		/// </summary>
		public const global::ItemPurpose MAIL = global::ItemPurpose.MAIL;
	}
}

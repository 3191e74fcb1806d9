namespace PB
{
	public static class PropertyTemplate
	{
		/// <summary>
		/// Item ids of the rewards and costs a mission lists (see IDToType); NICK_NAME takes the
		/// free id 8.
		/// </summary>
		public enum TYPE
		{
			ENERGY = 1,
			GOLD = 2,
			NICK_NAME = 8
		}
	}
}

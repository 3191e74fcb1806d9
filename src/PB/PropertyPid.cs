namespace PB
{
	/// <summary>
	/// Resource ids shown by the top bar (ComResourceEntry.setResource): energy, gold, honour and
	/// gems, and the tower, PvP and dungeon tickets as the other energies.
	/// </summary>
	public static class PropertyPid
	{
		public const int Ptid_ENERGY = 1;
		public const int Ptid_GOLD = 2;
		public const int Ptid_NORMAL_ENERGY = 5;
		public const int Ptid_MASTER_ENERGY = 6;
		public const int Ptid_HONOUR = 18;
		public const int Ptid_CHARGE_DIAMOND = 19;
		public const int Ptid_SET_ENERGY = 30;
	}
}

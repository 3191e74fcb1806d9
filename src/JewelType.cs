/// <summary>
/// Values of ConfigJewel.type, the same numbers as PB.JewelType.
/// </summary>
public static class JewelType
{
	public const int JEWEL_TYPE_OFFENSE = (int)PB.JewelType.ATTACK;
	public const int JEWEL_TYPE_DEFENSE = (int)PB.JewelType.DEFENSE;
}

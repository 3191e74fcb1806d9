/// <summary>
/// Holds a single int constant, E_OC_ITEM_EXTEND_HERO, whose value is 13.
/// </summary>
public static class E_ObjClassify
{
	public const int E_OC_ITEM_EXTEND_HERO = 13;
}

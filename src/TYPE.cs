public static class TYPE
{
	/// <summary>The normal drop box type that IDToType.getType gives for 30000..30999.</summary>
	public const int DROP_BOX = IDToType.ID_TYPE_DROP_BOX_MONSTER;
}

public static class TipParentType
{
	/// <summary>A tip on a scroll list item shows above it (ComTip.POS_UP).</summary>
	public const int TPT_SCROLL = ComTip.POS_UP;
}

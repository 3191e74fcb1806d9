/// <summary>
/// Tutorial arrow directions as ComTutorialArrow reads them: 1 shows the down arrow.
/// </summary>
public static class Direction
{
	public const int DOWN = 1;
	public const int LEFT = 3;
}

/// <summary>
/// The resources a ComResourceEntry shows, by item id.
/// </summary>
public static class ResourceType
{
	public const int Energy = IDToType.ID_ENERGY;
	public const int Gold = IDToType.ID_GOLD;
	public const int Jewel = IDToType.ID_GEMS;
}

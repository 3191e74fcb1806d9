/// <summary>
/// Enum whose single member takes the gems item id from IDToType.
/// </summary>
public enum GameItemID
{
	GEMS = IDToType.ID_GEMS,
}

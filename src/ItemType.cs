/// <summary>
/// Item type codes as IDToType.getType returns them; GEMS is the gems item itself.
/// </summary>
public enum ItemType
{
	FOOD = IDToType.ID_TYPE_FOOD,
	ESSENCE = IDToType.ID_TYPE_ESSENCES,
	SPIRIT = IDToType.ID_TYPE_SPIRIT,
	GEMS = IDToType.ID_GEMS,
}

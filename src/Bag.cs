/// <summary>
/// One kind of reward flying to its bar: the item type and how many the player owns.
/// </summary>
public class Bag
{
	public int type;
	public int ownCount;
}

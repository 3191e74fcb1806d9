/// <summary>
/// Pairs a monster type id with the gems count rewarded for it.
/// </summary>
public class MaxLevelMonster{
	public int typeId;
	public int gemsCount;

	public MaxLevelMonster(int typeId, int gemsCount)
	{
		this.typeId = typeId;
		this.gemsCount = gemsCount;
	}

}

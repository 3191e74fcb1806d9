/// <summary>
/// Names one shop pack tab, PERMANENT, which has the value 4.
/// </summary>
public enum ShopPackTab
{
	PERMANENT = 4,
}

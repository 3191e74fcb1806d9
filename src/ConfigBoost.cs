/// <summary>
/// Holds five additive stat multipliers. add sums another boost into this one field by field and
/// clear zeroes them, which is how a monster rebuilds its total jewel boost.
/// </summary>
public class ConfigBoost
{

	public float hpK;
	public float attackK;
	public float defenseK;
	public float criticalChanceK;
	public float criticalDamageK;

	public void add(ConfigBoost value)
	{
		this.hpK += value.hpK;
		this.attackK += value.attackK;
		this.defenseK += value.defenseK;
		this.criticalChanceK += value.criticalChanceK;
		this.criticalDamageK += value.criticalDamageK;
	}

	public void clear()
	{
		this.hpK = 0f;
		this.attackK = 0f;
		this.defenseK = 0f;
		this.criticalChanceK = 0f;
		this.criticalDamageK = 0f;
	}
}

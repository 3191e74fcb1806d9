/// <summary>
/// Two modifier kinds with explicit values 1 and 2; zero has no name.
/// </summary>
public enum ModifierBeanType
{
	MON_ATTACK = 1,
	MON_DEFENSE = 2,
}

/// <summary>
/// The single priority key that PrioritizedResettable implementers can use.
/// </summary>
public enum ResetPriority
{
	FirstReset
}

/// <summary>
/// Exposes a single read-only boolean property that has the same name as the interface.
/// </summary>
public interface PreventStoreOnSceneTransition
{
	bool PreventStoreOnSceneTransition { get; }
}

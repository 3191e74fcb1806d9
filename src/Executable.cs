/// <summary>
/// A queued task: executed once it can be, done once Completed reports true.
/// </summary>
public interface Executable
{
	void Execute();
	bool Completed { get; }
	bool CanExecute { get; }
	bool PersistsBetweenScenes { get; }
	bool ExecutesBetweenScenes { get; }
	int Priority { get; }
}

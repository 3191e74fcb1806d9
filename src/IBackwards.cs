/// <summary>
/// Requires a single parameterless, void Backwards method from each implementer.
/// </summary>
public interface IBackwards
{
	void Backwards();
}

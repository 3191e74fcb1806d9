/// <summary>
/// A view that gets a background overlay behind its content.
/// </summary>
public interface IBackground
{
}

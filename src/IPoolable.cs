/// <summary>
/// A view whose object goes back to the GameObjectPool when it closes, instead of being destroyed.
/// </summary>
public interface IPoolable
{
}

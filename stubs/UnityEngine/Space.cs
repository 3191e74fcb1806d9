// Stands in for Unity's UnityEngine.Space.
namespace UnityEngine
{
    public enum Space { World, Self }
}

// Stands in for Unity's UnityEngine.BoxCollider.
namespace UnityEngine
{
    public class BoxCollider : Collider { }
}

// Stands in for Unity's UnityEngine.Collider2D: there is no physics, so no point overlaps it.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool OverlapPoint(Vector2 point) => false;
    }
}

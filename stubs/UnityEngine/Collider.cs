// Stands in for Unity's UnityEngine.Collider: there is no physics or geometry; a ray hits the collider when the
// pointer it was cast from is over the collider's active object or one inside it (a tap on that scene object).
namespace UnityEngine
{
    public class Collider : Component
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return Alive(ray.m_Over) && gameObject.activeInHierarchy && ray.m_Over.transform.IsChildOf(transform);
        }
    }
}

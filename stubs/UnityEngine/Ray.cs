// Stands in for Unity's UnityEngine.Ray. A ray cast from the pointer's screen point knows the scene object the pointer
// is over (Camera.ScreenPointToRay), which is what it hits.
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Origin, m_Direction;
        internal GameObject m_Over;
        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; m_Over = null; }
    }
}

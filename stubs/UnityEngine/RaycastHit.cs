// Stands in for Unity's UnityEngine.RaycastHit (nothing is ever hit: physics does nothing here).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Transform transform => null;
    }
}

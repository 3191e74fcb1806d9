// Stands in for Unity's UnityEngine.EventSystems.RaycastResult: one UI element under a pointer.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

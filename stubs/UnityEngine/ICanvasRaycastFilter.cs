// Stands in for Unity's UnityEngine.ICanvasRaycastFilter: lets a UI element refuse raycasts at some points.
namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

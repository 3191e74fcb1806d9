// Stands in for Unity's UnityEngine.RectTransformUtility: screen points to a RectTransform's plane.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // The screen point in world space (through the camera, or as is for an overlay canvas); true when it lies
        // inside the rect.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            float depth = cam != null ? cam.transform.InverseTransformPoint(rect.position).z : 0f;
            worldPoint = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, depth)) : (Vector3)screenPoint;
            Vector3 local = rect.InverseTransformPoint(worldPoint);
            return rect.rect.Contains(new Vector2(local.x, local.y));
        }
    }
}

// Stands in for Unity's UnityEngine.Camera: keeps its settings and maps between world and screen points with a
// plain perspective or orthographic projection; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float m_FieldOfView = 60f, m_OrthographicSize = 5f;
        bool m_Orthographic;
        RenderTexture m_TargetTexture;

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public float fieldOfView { get => m_FieldOfView; set => m_FieldOfView = value; }
        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        public bool orthographic { get => m_Orthographic; set => m_Orthographic = value; }
        public RenderTexture targetTexture { get => m_TargetTexture; set => m_TargetTexture = value; }
        public int pixelWidth => m_TargetTexture != null ? m_TargetTexture.width : Screen.width;
        public int pixelHeight => m_TargetTexture != null ? m_TargetTexture.height : Screen.height;
        public float aspect => pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight;

        // Half the view's height and width at distance z in front of the camera.
        Vector2 HalfExtents(float z)
        {
            float h = m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            Vector2 half = HalfExtents(local.z);
            float x = half.x == 0f ? 0f : local.x / half.x, y = half.y == 0f ? 0f : local.y / half.y;
            return new Vector3((x + 1f) * 0.5f * pixelWidth, (y + 1f) * 0.5f * pixelHeight, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents(position.z);
            float x = (position.x / pixelWidth * 2f - 1f) * half.x, y = (position.y / pixelHeight * 2f - 1f) * half.y;
            return transform.TransformPoint(new Vector3(x, y, position.z));
        }

        // A ray from the pointer's point is over the scene object the pointer is over (Input.SceneTarget).
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, m_Orthographic ? 0f : 1f));
            var ray = m_Orthographic ? new Ray(p, transform.forward) : new Ray(transform.position, p - transform.position);
            if ((Vector2)position == (Vector2)Input.mousePosition) ray.m_Over = Input.SceneTarget;
            return ray;
        }
    }
}

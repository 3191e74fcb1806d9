// Stands in for Unity's UnityEngine.UI.Image: keeps its sprite, type and fill; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>
    /// IsRaycastLocationValid always passes here; Unity also samples sprite alpha when
    /// alphaHitTestMinimumThreshold exceeds zero.
    /// </summary>
    public class Image : Graphic, ICanvasRaycastFilter
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        Sprite m_Sprite;
        Type m_Type;
        bool m_PreserveAspect;
        float m_FillAmount = 1f;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Type type { get => m_Type; set => m_Type = value; }
        public bool preserveAspect { get => m_PreserveAspect; set => m_PreserveAspect = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) => true;
    }
}

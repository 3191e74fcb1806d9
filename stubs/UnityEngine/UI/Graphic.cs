// Stands in for Unity's UnityEngine.UI.Graphic: a UI element's colour and raycast flag; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;
        bool m_RaycastTarget = true;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public RectTransform rectTransform => GetComponent<RectTransform>();

        // Nothing is drawn, so the fade ends at once (with the alpha kept when useAlpha is false).
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            if (!useAlpha) targetColor.a = m_Color.a;
            m_Color = targetColor;
        }
    }
}

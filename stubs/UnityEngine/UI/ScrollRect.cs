// Stands in for Unity's UnityEngine.UI.ScrollRect: keeps its content; nothing scrolls by itself.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        RectTransform m_Content;
        public RectTransform content { get => m_Content; set => m_Content = value; }
    }
}

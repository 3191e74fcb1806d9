// Stands in for Unity's UnityEngine.UI.LayoutElement: keeps its sizes.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        float m_MinWidth = -1f;
        public virtual float minWidth { get => m_MinWidth; set => m_MinWidth = value; }
    }
}

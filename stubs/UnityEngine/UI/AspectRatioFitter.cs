// Stands in for Unity's UnityEngine.UI.AspectRatioFitter: keeps its mode.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class AspectRatioFitter : UIBehaviour
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }

        AspectMode m_AspectMode;
        public AspectMode aspectMode { get => m_AspectMode; set => m_AspectMode = value; }
    }
}

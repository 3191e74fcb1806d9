// Stands in for Unity's UnityEngine.UI.HorizontalOrVerticalLayoutGroup: keeps its spacing.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        float m_Spacing;
        public float spacing { get => m_Spacing; set => m_Spacing = value; }
    }
}

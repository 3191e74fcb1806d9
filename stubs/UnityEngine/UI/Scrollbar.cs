// Stands in for Unity's UnityEngine.UI.Scrollbar: keeps its value and handle size.
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        float m_Value, m_Size = 0.2f;
        public float value { get => m_Value; set => m_Value = Mathf.Clamp01(value); }
        public float size { get => m_Size; set => m_Size = Mathf.Clamp01(value); }
    }
}

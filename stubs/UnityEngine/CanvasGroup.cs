// Stands in for Unity's UnityEngine.CanvasGroup: alpha and interactable for a UI subtree; a group that is not
// interactable makes the Selectables under it not interactable.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        bool m_Interactable = true;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    }
}

// Stands in for Unity's UnityEngine.Canvas: keeps its camera and scale; nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        Camera m_WorldCamera;
        float m_ScaleFactor = 1f;

        public Camera worldCamera { get => m_WorldCamera; set => m_WorldCamera = value; }
        public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = value; }
    }
}

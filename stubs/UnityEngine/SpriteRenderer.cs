// Stands in for Unity's UnityEngine.SpriteRenderer: keeps its sprite.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    }
}

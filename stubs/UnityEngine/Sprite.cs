// Stands in for Unity's UnityEngine.Sprite: a part of a texture; a blank placeholder has a blank texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;

        public Sprite() { }
        public Texture2D texture => m_Texture ?? (m_Texture = new Texture2D { name = name });
        public Rect rect => m_Rect;
        public Vector2 pivot => m_Pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = pivot, name = texture != null ? texture.name : "" };
    }
}

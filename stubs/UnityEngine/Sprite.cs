// Stands in for Unity's UnityEngine.Sprite: a part of a texture; a blank placeholder has a blank texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        Texture2D m_Texture;

        public Sprite() { }
        public Texture2D texture => m_Texture ?? (m_Texture = new Texture2D { name = name });

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { m_Texture = texture, name = texture != null ? texture.name : "" };
    }
}

// Stands in for Unity's UnityEngine.Texture2D: an image asset with no pixels kept.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
    }
}

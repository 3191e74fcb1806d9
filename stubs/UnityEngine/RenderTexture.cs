// Stands in for Unity's UnityEngine.RenderTexture: a camera target of a given size; nothing is rendered.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }
    }
}

// Stands in for Unity's UnityEngine.RenderTexture: a camera target of a given size; nothing is rendered.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        int m_Depth;
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; m_Depth = depth; }
        public int depth { get => m_Depth; set => m_Depth = value; }
        public bool Create() => true;
        public void Release() { }
    }
}

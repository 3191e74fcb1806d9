// Stands in for Unity's UnityEngine.Texture: an image's size; a blank placeholder is 1x1.
namespace UnityEngine
{
    public class Texture : Object
    {
        internal int m_Width = 1, m_Height = 1;
        public int width => m_Width;
        public int height => m_Height;
    }
}

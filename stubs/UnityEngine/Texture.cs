// Stands in for Unity's UnityEngine.Texture: an image's size; a blank placeholder is 1x1.
namespace UnityEngine
{
    public class Texture : Object
    {
        int m_Width = 1, m_Height = 1;
        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
    }
}

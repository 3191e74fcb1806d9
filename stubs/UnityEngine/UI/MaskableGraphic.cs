// Stands in for Unity's UnityEngine.UI.MaskableGraphic: the base of Text, Image and RawImage.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        bool m_Maskable = true;
        public bool maskable { get => m_Maskable; set => m_Maskable = value; }
    }
}

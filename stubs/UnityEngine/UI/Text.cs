// Stands in for Unity's UnityEngine.UI.Text: keeps its string; its size is estimated from the characters.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        string m_Text = "";
        const int FontSize = 14;
        bool m_BestFit;
        TextGenerator m_LayoutGenerator;

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public bool resizeTextForBestFit { get => m_BestFit; set => m_BestFit = value; }

        string[] Lines => m_Text.Split('\n');
        public virtual float preferredWidth
        {
            // The width is the longest line times 7, so "ab\ncde" gives 21 wide and 28 high; Unity
            // measures the font's glyphs.
            get { int n = 0; foreach (var l in Lines) if (l.Length > n) n = l.Length; return n * FontSize * 0.5f; }
        }
        public virtual float preferredHeight => Lines.Length * FontSize;

        public TextGenerator cachedTextGeneratorForLayout
        {
            get
            {
                if (m_LayoutGenerator == null) m_LayoutGenerator = new TextGenerator();
                m_LayoutGenerator.m_LineCount = Lines.Length;
                return m_LayoutGenerator;
            }
        }
    }
}

// Stands in for Unity's UnityEngine.TextGenerator: the line count of a Text's last layout.
namespace UnityEngine
{
    public class TextGenerator
    {
        internal int m_LineCount = 1;
        public int lineCount => m_LineCount;
    }
}

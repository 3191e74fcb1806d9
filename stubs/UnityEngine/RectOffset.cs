// Stands in for Unity's UnityEngine.RectOffset (layout padding).
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int top, bottom;
    }
}

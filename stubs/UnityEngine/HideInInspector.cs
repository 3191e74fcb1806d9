// Stands in for Unity's UnityEngine.HideInInspector (editor-only marker).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}

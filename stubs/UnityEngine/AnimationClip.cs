// Stands in for Unity's UnityEngine.AnimationClip: a clip asset; a blank placeholder lasts no time.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        float m_Length;
        public AnimationClip() { }
        public float length => m_Length;
    }
}

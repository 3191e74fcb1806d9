// Stands in for Unity's UnityEngine.AnimatorClipInfo: a clip an Animator plays.
namespace UnityEngine
{
    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        internal float m_Weight;
        public AnimationClip clip => m_Clip;
        public float weight => m_Weight;
    }
}

// Stands in for Unity's UnityEngine.AnimatorClipInfo: a clip an Animator plays.
namespace UnityEngine
{
    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        public AnimationClip clip => m_Clip;
    }
}

// Stands in for Unity's UnityEngine.AnimatorOverrideController: a controller that swaps the clips of another,
// one pair per clip of the base controller; the states and transitions stay the base controller's.
namespace UnityEngine
{
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        RuntimeAnimatorController m_Controller;
        AnimationClipPair[] m_Clips = new AnimationClipPair[0];

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                m_Controller = value;
                var originals = value != null ? value.animationClips : new AnimationClip[0];
                m_Clips = new AnimationClipPair[originals.Length];
                for (int i = 0; i < originals.Length; i++) m_Clips[i] = new AnimationClipPair { originalClip = originals[i], overrideClip = originals[i] };
            }
        }

        // A copy of the pairs: changes count only once the array is assigned back.
        public AnimationClipPair[] clips
        {
            get
            {
                var copy = new AnimationClipPair[m_Clips.Length];
                for (int i = 0; i < copy.Length; i++) copy[i] = new AnimationClipPair { originalClip = m_Clips[i].originalClip, overrideClip = m_Clips[i].overrideClip };
                return copy;
            }
            set
            {
                if (value == null) return;
                foreach (var p in value)
                    for (int i = 0; i < m_Clips.Length; i++)
                        if (p != null && m_Clips[i].originalClip == p.originalClip) m_Clips[i].overrideClip = p.overrideClip;
            }
        }

        internal override (string from, string to, string param, bool value)[] transitions => m_Controller != null ? m_Controller.transitions : base.transitions;
        internal override System.Collections.Generic.Dictionary<string, string[]> events => m_Controller != null ? m_Controller.events : base.events;

        public override AnimationClip[] animationClips
        {
            get { var a = new AnimationClip[m_Clips.Length]; for (int i = 0; i < a.Length; i++) a[i] = m_Clips[i].overrideClip ?? m_Clips[i].originalClip; return a; }
        }
    }
}

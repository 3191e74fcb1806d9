// Stands in for Unity's UnityEngine.RuntimeAnimatorController: an animator controller asset; a blank
// placeholder has no clips, or the blank clips its bundle entry names, one a line.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal AnimationClip[] m_BaseClips = new AnimationClip[0];
        public virtual AnimationClip[] animationClips => m_BaseClips;
    }
}

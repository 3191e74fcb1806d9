// Stands in for Unity's UnityEngine.RuntimeAnimatorController: an animator controller asset; a blank
// placeholder has no clips.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public virtual AnimationClip[] animationClips => new AnimationClip[0];
    }
}

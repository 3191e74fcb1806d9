// Stands in for Unity's UnityEngine.AnimationClipPair: a base clip and the clip that overrides it.
namespace UnityEngine
{
    public class AnimationClipPair
    {
        public AnimationClip originalClip;
        public AnimationClip overrideClip;
    }
}

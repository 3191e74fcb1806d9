// Stands in for Unity's UnityEngine.Animation (legacy): its clips are blank and last no time, so a played
// animation has already finished.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        AnimationClip m_Clip;
        public AnimationClip clip { get => m_Clip; set => m_Clip = value; }
        public bool isPlaying => false;
        public bool Play() => isActiveAndEnabled;
        public bool Play(string animation) => Play();
        public void Stop() { }
    }
}

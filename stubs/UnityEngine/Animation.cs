// Stands in for Unity's UnityEngine.Animation (legacy): its clips are blank and last no time, so a played
// animation has already finished.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying => false;
        public bool Play() => isActiveAndEnabled;
    }
}

// Stands in for Unity's UnityEngine.AudioClip: a sound asset; a blank placeholder lasts no time.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }
    }
}

// Stands in for Unity's UnityEngine.AudioSource: keeps its clip and settings; nothing is heard. A looping clip
// plays until stopped or paused; any other clip, being blank, has finished as soon as it starts.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        float m_Volume = 1f;
        bool m_Loop, m_Mute, m_Playing, m_Paused;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public bool mute { get => m_Mute; set => m_Mute = value; }
        public bool isPlaying => m_Playing && !m_Paused && m_Loop && m_Clip != null;
        public void Play() { m_Playing = true; m_Paused = false; }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() => m_Paused = true;
        public void UnPause() => m_Paused = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}

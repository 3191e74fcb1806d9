using UnityEngine;

/// <summary>
/// Plays one-off clips (dialog and animation sounds) through the effects volume.
/// </summary>
public class SoundController : MonoBehaviorSingleton<SoundController>
{
	private AudioSource _source;

	public void PlayAudioClip(AudioClip clip, float volume)
	{
		if (clip == null)
		{
			return;
		}
		if (_source == null)
		{
			_source = gameObject.AddComponent<AudioSource>();
		}
		_source.mute = !Session.userSettings.soundOn;
		_source.PlayOneShot(clip, volume);
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sounds the audio table (PropertyAudio) ties to game events. A row whose sound name
/// starts with "bgm" is music: it loops and replaces the current music; any other row is a sound
/// effect. A row with an empty param answers every param of its event.
/// </summary>
public class AudioManager : MonoBehaviour
{
	private class AudioConfig
	{
		public string param;
		public string name;
		public float volume;
	}

	private static AudioManager _inst;

	private readonly Dictionary<int, List<AudioConfig>> _configs = new Dictionary<int, List<AudioConfig>>();
	private AudioSource _music;
	private AudioSource _sfx;
	private bool _sfxMute;

	public static AudioManager inst
	{
		get
		{
			if (_inst == null)
			{
				GameObject go = new GameObject("AudioManager");
				DontDestroyOnLoad(go);
				_inst = go.AddComponent<AudioManager>();
				_inst._music = go.AddComponent<AudioSource>();
				_inst._music.loop = true;
				_inst._sfx = go.AddComponent<AudioSource>();
			}
			return _inst;
		}
	}

	public void addConfig(int eventId, string param, string name, float volume)
	{
		List<AudioConfig> list;
		if (!_configs.TryGetValue(eventId, out list))
		{
			list = new List<AudioConfig>();
			_configs.Add(eventId, list);
		}
		list.Add(new AudioConfig { param = param, name = name, volume = volume });
	}

	/// <summary>
	/// Plays the row for the event whose param matches exactly, else the event's row with no param.
	/// </summary>
	public void onAudioEvent(int eventId, string param)
	{
		List<AudioConfig> list;
		if (!_configs.TryGetValue(eventId, out list))
		{
			return;
		}
		AudioConfig match = list.Find(c => !string.IsNullOrEmpty(c.param) && c.param == param);
		if (match == null)
		{
			match = list.Find(c => string.IsNullOrEmpty(c.param));
		}
		if (match == null)
		{
			return;
		}
		AudioClip clip = AllPrefabs.inst.getAsset<AudioClip>(match.name);
		if (clip == null)
		{
			return;
		}
		if (match.name.StartsWith("bgm"))
		{
			if (_music.clip != clip || !_music.isPlaying)
			{
				_music.clip = clip;
				_music.volume = match.volume;
				_music.Play();
			}
		}
		else if (!_sfxMute)
		{
			_sfx.PlayOneShot(clip, match.volume);
		}
	}

	public void setMusicMute(bool mute)
	{
		_music.mute = mute;
	}

	public void setSfxMute(bool mute)
	{
		_sfxMute = mute;
		_sfx.mute = mute;
	}

	public void pauseMusic()
	{
		_music.Pause();
	}

	public void resumeMusic()
	{
		_music.UnPause();
	}

	public void stopMusic()
	{
		_music.Stop();
		_music.clip = null;
	}
}

using UnityEngine;

/// <summary>
/// The object that lives for the whole run; Init makes the managers that live with it.
/// </summary>
public class PersistentGameObjectSingleton : MonoBehaviour
{
	private static PersistentGameObjectSingleton _instance;

	public static PersistentGameObjectSingleton instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("PersistentGameObjectSingleton");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<PersistentGameObjectSingleton>();
			}
			return _instance;
		}
	}

	public void Init()
	{
		AudioManager audio = AudioManager.inst;
		GameObjectPool pool = MonoBehaviorSingleton<GameObjectPool>.Instance;
		SoundController sound = MonoBehaviorSingleton<SoundController>.Instance;
	}
}

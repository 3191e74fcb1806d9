using UnityEngine;

/// <summary>
/// A behaviour singleton: Instance makes the object on first use and keeps it through scene loads.
/// </summary>
public class MonoBehaviorSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so a new one is made.
			if (_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				Object.DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}

	protected virtual void LateUpdate()
	{
	}
}

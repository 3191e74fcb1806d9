using UnityEngine;

/// <summary>
/// Loads assets by name from the loaded bundles (ResManager); a name no bundle holds comes from
/// Resources.
/// </summary>
public class AllPrefabs
{
	private static AllPrefabs _inst;

	public static AllPrefabs inst
	{
		get
		{
			if (_inst == null)
			{
				_inst = new AllPrefabs();
			}
			return _inst;
		}
	}

	/// <summary>
	/// True once the bundles are loaded.
	/// </summary>
	public static bool isReady()
	{
		return ResManager.instance.isLoadDone;
	}

	public T getAsset<T>(string assetName) where T : Object
	{
		if (ResManager.instance.contain(assetName))
		{
			return ResManager.instance.loadAsset<T>(assetName);
		}
		return Resources.Load<T>(assetName);
	}

	/// <summary>
	/// A new instance of the prefab, named as Instantiate names it ("<prefab>(Clone)"): GameActorRef.Awake reads the key up to "(".
	/// </summary>
	public GameObject instantiateGameObject(string assetName)
	{
		GameObject prefab = getAsset<GameObject>(assetName);
		if (prefab == null)
		{
			Debug.LogWarning("AllPrefabs: no prefab " + assetName);
			return null;
		}
		return Object.Instantiate(prefab) as GameObject;
	}

	public GameObject instantiateGameObject(string assetName, Vector3 position)
	{
		GameObject go = instantiateGameObject(assetName);
		if (go != null)
		{
			go.transform.position = position;
		}
		return go;
	}
}

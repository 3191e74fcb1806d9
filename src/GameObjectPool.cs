using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps instantiated prefabs for reuse. Stored objects wait inactive under the pool, which lives
/// through scene loads; Retrieve hands one back or instantiates a new one.
/// </summary>
public class GameObjectPool : MonoBehaviorSingleton<GameObjectPool>
{
	private readonly Dictionary<string, List<GameObject>> _stored = new Dictionary<string, List<GameObject>>();
	private readonly Dictionary<GameObject, string> _prefabOf = new Dictionary<GameObject, string>();

	public GameObject Retrieve(string prefabName, Transform parent = null, string name = null)
	{
		GameObject go = null;
		List<GameObject> list;
		if (_stored.TryGetValue(prefabName, out list))
		{
			while (go == null && list.Count > 0)
			{
				go = list[list.Count - 1];
				list.RemoveAt(list.Count - 1);
			}
		}
		if (go == null)
		{
			go = AllPrefabs.inst.instantiateGameObject(prefabName);
			if (go == null)
			{
				return null;
			}
			_prefabOf[go] = prefabName;
		}
		go.transform.SetParent(parent, false);
		if (name != null)
		{
			go.name = name;
		}
		go.SetActive(true);
		return go;
	}

	/// <summary>
	/// Deactivates the object and keeps it for the next Retrieve of its prefab.
	/// </summary>
	public void Store(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		string prefabName;
		if (!_prefabOf.TryGetValue(go, out prefabName))
		{
			prefabName = go.name.Replace("(Clone)", "");
			_prefabOf[go] = prefabName;
		}
		List<GameObject> list;
		if (!_stored.TryGetValue(prefabName, out list))
		{
			list = new List<GameObject>();
			_stored.Add(prefabName, list);
		}
		go.SetActive(false);
		go.transform.SetParent(transform, false);
		if (!list.Contains(go))
		{
			list.Add(go);
		}
	}

	/// <summary>
	/// The object no longer belongs to the pool: it is not handed out again, and its owner keeps it.
	/// </summary>
	public void RemoveFromPool(GameObject go)
	{
		string prefabName;
		if (go != null && _prefabOf.TryGetValue(go, out prefabName))
		{
			_prefabOf.Remove(go);
			List<GameObject> list;
			if (_stored.TryGetValue(prefabName, out list))
			{
				list.Remove(go);
			}
		}
	}

	/// <summary>
	/// Instantiates one object of the prefab ahead of use and stores it.
	/// </summary>
	public void WarmUp(string prefabName)
	{
		GameObject go = AllPrefabs.inst.instantiateGameObject(prefabName);
		if (go != null)
		{
			_prefabOf[go] = prefabName;
			Store(go);
		}
	}
}

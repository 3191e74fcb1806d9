using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's pool of effects, bullets and texts: createGameObject reuses a despawned instance of
/// the prefab when there is one. Cleared (and rebuilt on next use) before each scene load.
/// </summary>
public class PoolHandle : MonoBehaviour
{
	private static PoolHandle _inst;

	private readonly Dictionary<string, List<GameObject>> _despawned = new Dictionary<string, List<GameObject>>();
	private readonly Dictionary<GameObject, string> _prefabOf = new Dictionary<GameObject, string>();
	private readonly Dictionary<GameObject, int> _madeWith = new Dictionary<GameObject, int>();
	private readonly Dictionary<string, Material> _materials = new Dictionary<string, Material>();

	public static PoolHandle inst
	{
		get
		{
			if (_inst == null)
			{
				_inst = new GameObject("PoolHandle").AddComponent<PoolHandle>();
			}
			return _inst;
		}
	}

	/// <summary>
	/// Destroys every pooled object.
	/// </summary>
	public static void clear()
	{
		if (_inst != null)
		{
			Destroy(_inst.gameObject);
		}
		_inst = null;
	}

	/// <summary>
	/// Preloads one instance of the prefab into the pool.
	/// </summary>
	public void put(string assetName, System.Action onReady = null)
	{
		Despawn(createGameObject(assetName));
		if (onReady != null)
		{
			onReady();
		}
	}

	/// <summary>
	/// Loads an animation clip ahead of its first use.
	/// </summary>
	public void putAnim(string assetName)
	{
		AllPrefabs.inst.getAsset<AnimationClip>(assetName);
	}

	public void putMat(string assetName, System.Action onReady = null)
	{
		createMat(assetName);
		if (onReady != null)
		{
			onReady();
		}
	}

	public Material createMat(string assetName)
	{
		Material mat;
		if (!_materials.TryGetValue(assetName, out mat) || mat == null)
		{
			mat = AllPrefabs.inst.getAsset<Material>(assetName);
			_materials[assetName] = mat;
		}
		return mat;
	}

	public GameObject createGameObject(string assetName)
	{
		GameObject go = null;
		List<GameObject> list;
		if (_despawned.TryGetValue(assetName, out list))
		{
			while (go == null && list.Count > 0)
			{
				go = list[list.Count - 1];
				list.RemoveAt(list.Count - 1);
			}
		}
		if (go == null)
		{
			go = AllPrefabs.inst.instantiateGameObject(assetName);
			if (go == null)
			{
				return null;
			}
			_prefabOf[go] = assetName;
			_madeWith[go] = go.GetComponents<Component>().Length;
		}
		else
		{
			// The game adds its scripts again on every spawn (GameBullet, GameTrap), so a reused
			// instance drops those added since it was made.
			Component[] added = go.GetComponents<Component>();
			for (int i = _madeWith[go]; i < added.Length; i++)
			{
				DestroyImmediate(added[i]);
			}
		}
		go.transform.SetParent(null, false);
		go.SetActive(true);
		return go;
	}

	public GameObject createGameObject(string assetName, Vector3 position, Quaternion rotation)
	{
		GameObject go = createGameObject(assetName);
		go.transform.position = position;
		go.transform.rotation = rotation;
		return go;
	}

	/// <summary>
	/// Puts the object back for reuse; an object the pool did not create is destroyed.
	/// </summary>
	public void Despawn(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		string assetName;
		if (!_prefabOf.TryGetValue(go, out assetName))
		{
			Destroy(go);
			return;
		}
		List<GameObject> list;
		if (!_despawned.TryGetValue(assetName, out list))
		{
			list = new List<GameObject>();
			_despawned.Add(assetName, list);
		}
		go.SetActive(false);
		go.transform.SetParent(transform, false);
		if (!list.Contains(go))
		{
			list.Add(go);
		}
	}

	public void Despawn(GameObject go, float delay)
	{
		StartCoroutine(DespawnLater(go, delay));
	}

	private IEnumerator DespawnLater(GameObject go, float delay)
	{
		yield return new WaitForSeconds(delay);
		Despawn(go);
	}
}

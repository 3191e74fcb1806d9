using UnityEngine;

/// <summary>
/// Helpers the views use to build themselves and find their widgets.
/// </summary>
public static class BaseTools
{
	/// <summary>
	/// The component T on the child at path ("a/b/c") under the transform, or null when there is
	/// no such child.
	/// </summary>
	public static T FindProperty<T>(Transform transform, string path) where T : Component
	{
		Transform child = transform.Find(path);
		if (child == null)
		{
			Debug.LogWarning("BaseTools.FindProperty: no " + path + " under " + transform.name);
			return null;
		}
		T direct = child as T;
		if (direct != null)
		{
			return direct;
		}
		return child.GetComponent<T>();
	}

	public static void SetActive(GameObject go, bool active)
	{
		if (go != null && go.activeSelf != active)
		{
			go.SetActive(active);
		}
	}

	/// <summary>
	/// Instantiates the prefab (or takes it from the GameObjectPool when poolable) as the last
	/// child of parent, active.
	/// </summary>
	public static GameObject UIAddChild(GameObject parent, string prefabName, bool poolable)
	{
		GameObject go = poolable
			? MonoBehaviorSingleton<GameObjectPool>.Instance.Retrieve(prefabName, parent.transform)
			: AllPrefabs.inst.instantiateGameObject(prefabName);
		go.transform.SetParent(parent.transform, false);
		go.transform.SetAsLastSibling();
		go.transform.localScale = Vector3.one;
		go.SetActive(true);
		return go;
	}
}

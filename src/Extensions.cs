using System.Collections.Generic;
using UnityEngine;

public static class Extensions
{
	public static RectTransform AsRectTransform(this Transform transform)
	{
		return transform as RectTransform;
	}

	/// <summary>
	/// The last element, or the default value for an empty list.
	/// </summary>
	public static T LastElement<T>(this List<T> list)
	{
		return list.Count > 0 ? list[list.Count - 1] : default(T);
	}

	/// <summary>
	/// The value for the key, or the default value when the key is null or absent.
	/// </summary>
	public static TValue ValueForKey<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
	{
		TValue value;
		if (key == null || !dictionary.TryGetValue(key, out value))
		{
			return default(TValue);
		}
		return value;
	}
}

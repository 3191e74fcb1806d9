using UnityEngine;

public static class GameObjectUtility
{
	/// <summary>
	/// Unit scale, and a rect that fills its parent with no offset.
	/// </summary>
	public static void ResetScaleAndRectTransform(GameObject go)
	{
		go.transform.localScale = Vector3.one;
		RectTransform rect = go.transform as RectTransform;
		if (rect != null)
		{
			rect.anchorMin = Vector2.zero;
			rect.anchorMax = Vector2.one;
			rect.anchoredPosition = Vector2.zero;
			rect.sizeDelta = Vector2.zero;
		}
	}
}

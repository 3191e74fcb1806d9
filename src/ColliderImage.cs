/*
 * Narrows UI raycast hits on this Image to points inside its rect that also overlap the
 * PolygonCollider2D cached from the same GameObject in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColliderImage : Image {
	private PolygonCollider2D collider; 
	
	// Use this for initialization
	private void Awake () {
		collider = GetComponent<PolygonCollider2D>();
	}
	
	public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{
		Vector3 worldPoint = Vector3.zero;
		bool bIsInside = RectTransformUtility.ScreenPointToWorldPointInRectangle(
			rectTransform,
			screenPoint,
			eventCamera,
			out worldPoint);
		
		if (bIsInside)
		{
			bIsInside = collider.OverlapPoint(worldPoint);
		}
		
		return bIsInside;
	}
}

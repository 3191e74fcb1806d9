using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A list of UIListViewCell under its container; its cells report their clicks and scrolls here.
/// Nothing listens for them, so they go no further.
/// </summary>
public class UIListView : MonoBehaviour
{
	/// <summary>
	/// target is the button inside the cell that was clicked, null for the cell itself.
	/// </summary>
	public void OnCellClick(UIListViewCell cell, GameObject target)
	{
	}

	public void OnCellScroll(PointerEventData eventData, UIListViewCell cell)
	{
	}
}

using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A list of UIListViewCell under its container; tells its listeners about cell clicks and scrolls.
/// </summary>
public class UIListView : MonoBehaviour
{
	public delegate void CellClick(UIListView listView, UIListViewCell cell, GameObject target);

	public event CellClick onCellClick;
	public event System.Action<PointerEventData> onCellScroll;

	/// <summary>
	/// target is the button inside the cell that was clicked, null for the cell itself.
	/// </summary>
	public void OnCellClick(UIListViewCell cell, GameObject target)
	{
		if (onCellClick != null)
		{
			onCellClick(this, cell, target);
		}
	}

	public void OnCellScroll(PointerEventData eventData, UIListViewCell cell)
	{
		if (onCellScroll != null)
		{
			onCellScroll(eventData);
		}
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical list whose cells come from its scrollDelegate. Cells are laid out from the top of
/// content, after padding.top, each as tall as the delegate says; content is scrolled by moving
/// its localPosition.y down the list.
/// </summary>
public class ScrollView : MonoBehaviour
{
	/// <summary>
	/// Where a cell sits: minPosition is the content offset that puts the cell's top at the top of
	/// the viewport, maxPosition the offset of its bottom.
	/// </summary>
	public class CellDatum
	{
		public float minPosition;
		public float maxPosition;
		public Component cell;
	}

	public RectTransform viewport;
	public RectTransform content;
	public RectOffset padding = new RectOffset();
	/// <summary>
	/// When set, later cells are drawn below earlier ones (each new cell becomes the first sibling).
	/// </summary>
	public bool revertSibling;

	private IScrollDelegate _scrollDelegate;
	private readonly List<CellDatum> _cells = new List<CellDatum>();

	public IScrollDelegate scrollDelegate
	{
		get { return _scrollDelegate; }
		set
		{
			_scrollDelegate = value;
			RefreshCells();
		}
	}

	private void Awake()
	{
		if (viewport == null)
		{
			viewport = ChildRect(transform, "Viewport");
		}
		if (content == null)
		{
			content = ChildRect(viewport, "Content");
		}
	}

	private static RectTransform ChildRect(Transform parent, string name)
	{
		Transform child = parent.Find(name);
		if (child == null)
		{
			child = new GameObject(name, typeof(RectTransform)).transform;
			child.SetParent(parent, false);
		}
		return child as RectTransform;
	}

	/// <summary>
	/// Instantiates a cell prefab under the container, with its component T (added if missing).
	/// </summary>
	public static T CreateCell<T>(string prefabName, Transform container) where T : Component
	{
		GameObject go = AllPrefabs.inst.instantiateGameObject(prefabName);
		go.transform.SetParent(container, false);
		T cell = go.GetComponent<T>();
		if (cell == null)
		{
			cell = go.AddComponent<T>();
		}
		return cell;
	}

	/// <summary>
	/// Asks the delegate again for every cell, reusing the cells already made, and lays them out.
	/// </summary>
	public void RefreshCells()
	{
		if (content == null)
		{
			Awake();
		}
		int count = _scrollDelegate == null ? 0 : _scrollDelegate.CellCount;
		float y = padding.top;
		for (int i = 0; i < count; i++)
		{
			if (i == _cells.Count)
			{
				_cells.Add(new CellDatum());
			}
			CellDatum datum = _cells[i];
			Component cell = _scrollDelegate.CellForIndex(i, datum.cell, content);
			if (datum.cell != null && datum.cell != cell)
			{
				Destroy(datum.cell.gameObject);
			}
			datum.cell = cell;
			cell.gameObject.SetActive(true);
			float size = _scrollDelegate.CellSizeAt(i);
			datum.minPosition = y;
			datum.maxPosition = y + size;
			y += size;

			RectTransform rect = cell.transform as RectTransform;
			if (rect != null)
			{
				rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, -datum.minPosition);
			}
			else
			{
				cell.transform.localPosition = new Vector3(cell.transform.localPosition.x, -datum.minPosition, 0f);
			}
			if (revertSibling)
			{
				cell.transform.SetAsFirstSibling();
			}
			else
			{
				cell.transform.SetAsLastSibling();
			}
		}
		for (int i = _cells.Count - 1; i >= count; i--)
		{
			if (_cells[i].cell != null)
			{
				Destroy(_cells[i].cell.gameObject);
			}
			_cells.RemoveAt(i);
		}
		content.sizeDelta = new Vector2(content.sizeDelta.x, y + padding.bottom);
	}

	public CellDatum getCellDatumAt(int index)
	{
		return _cells[index];
	}

	public T ComponentForIndex<T>(int index) where T : Component
	{
		if (index < 0 || index >= _cells.Count || _cells[index].cell == null)
		{
			return null;
		}
		T component = _cells[index].cell as T;
		return component != null ? component : _cells[index].cell.GetComponent<T>();
	}

	/// <summary>
	/// Scrolls so that the cell at the index is at the top (the first cell shows the top padding).
	/// </summary>
	public void SetPositionToIndex(int index)
	{
		float y = index > 0 && index < _cells.Count ? _cells[index].minPosition : 0f;
		Vector3 position = content.localPosition;
		content.localPosition = new Vector3(position.x, y, position.z);
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cells of type U (prefab named after U) that fill themselves from the models; every cell has the
/// same size. The owner is handed to each cell as its AttachedData.
/// </summary>
public class ModelListScrollDelegate<T, U> : IScrollDelegate where U : Component, ScrollModel<T>
{
	private readonly List<T> _models;
	private readonly float _cellSize;
	private readonly Object _owner;

	public ModelListScrollDelegate(List<T> models, float cellSize, Object owner)
	{
		_models = models;
		_cellSize = cellSize;
		_owner = owner;
	}

	public int CellCount
	{
		get { return _models.Count; }
	}

	public Component CellForIndex(int index, Component reuse, Transform container)
	{
		U cell = reuse as U;
		if (cell == null)
		{
			cell = ScrollView.CreateCell<U>(typeof(U).Name, container);
		}
		cell.AttachedData = _owner;
		cell.populateComponent(_models[index]);
		return cell;
	}

	public float CellSizeAt(int index)
	{
		return _cellSize;
	}
}

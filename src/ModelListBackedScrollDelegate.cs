using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cells of type U made from the named prefab, each filled by its model T, which also gives the
/// cell's size. The owner is handed to each model as its AttachedData.
/// </summary>
public class ModelListBackedScrollDelegate<T, U> : IScrollDelegate where T : ScrollModel<U> where U : Component
{
	private readonly List<T> _models;
	private readonly string _prefabName;
	private readonly Object _owner;

	public ModelListBackedScrollDelegate(List<T> models, string prefabName, Object owner)
	{
		_models = models;
		_prefabName = prefabName;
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
			cell = ScrollView.CreateCell<U>(_prefabName, container);
		}
		T model = _models[index];
		model.AttachedData = _owner;
		model.populateComponent(cell);
		return cell;
	}

	public float CellSizeAt(int index)
	{
		return _models[index].CellSize();
	}
}

using UnityEngine;

/// <summary>
/// What a ScrollView shows: how many cells, and each cell made (or refilled) for its index.
/// </summary>
public interface IScrollDelegate
{
	int CellCount { get; }

	/// <summary>
	/// The cell for the index: reuse (an earlier cell of this delegate, or null) refilled, or a new
	/// cell under container.
	/// </summary>
	Component CellForIndex(int index, Component reuse, Transform container);

	/// <summary>
	/// The height of the cell at the index.
	/// </summary>
	float CellSizeAt(int index);
}

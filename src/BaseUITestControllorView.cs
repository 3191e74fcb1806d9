/*
 * Binds the test controller view: OnCreated stores the RectTransform named buttonContainer in
 * mButtonContainer, skipping this when the view's transform is the root transform, and
 * GetViewPrefab returns the UITestControllor prefab.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUITestControllorView : ViewBase
{
	protected RectTransform mButtonContainer;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UITestControllor");
	}

	protected override void OnCreated()
	{
		// Set up control bindings

		base.OnCreated();
		Transform containerTransform = transform;
		if (containerTransform == ViewMgr.root.transform) return;

		mButtonContainer	=	BaseTools.FindProperty<RectTransform>(containerTransform, "buttonContainer");
	}

}

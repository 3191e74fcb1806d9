/*
 * Binds the loading view: unless the transform is the root transform, OnCreated stores the child
 * named Image in mImage after the base setup, and GetViewPrefab returns the UIShowLoading prefab.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUIShowLoadingView : ViewBase
{
	protected UnityEngine.UI.Image mImage;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIShowLoading");
	}

	protected override void OnCreated()
	{
		// Set up control bindings

		base.OnCreated();
		Transform containerTransform = transform;
		if (containerTransform == ViewMgr.root.transform) return;

		mImage	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "Image");
	}

}

/*
 * Binds the test view: OnCreated finds the child named Button and routes its clicks to the
 * inherited OnButtonClick, except when the view's transform is the root transform, where mButton
 * stays null.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUITestView : ViewBase
{
	protected UnityEngine.UI.Button mButton;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UITest");
	}

	protected override void OnCreated()
	{
		// Set up control bindings

		base.OnCreated();
		Transform containerTransform = transform;
		if (containerTransform == ViewMgr.root.transform) return;

		mButton	=	BaseTools.FindProperty<UnityEngine.UI.Button>(containerTransform, "Button");
		EventTriggerListener.Get(mButton.gameObject).onClick = OnButtonClick;
	}

}

/*
 * Binds the tutorial view to the UITutorial prefab: OnCreated finds the child named Button and
 * sends its clicks to the inherited OnButtonClick, and binds nothing when the transform is the
 * root transform.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUITutorialView : ViewBase
{
	protected UnityEngine.UI.Button mButton;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UITutorial");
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

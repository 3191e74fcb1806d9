/*
 * Binds the revive popup. After the base setup, OnCreated finds the background, title, info text
 * and two buttons by name under the view's transform, gives the texts initial strings and sends
 * both button clicks to the inherited OnButtonClick.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUIReviveView : ViewBase
{
	protected UnityEngine.UI.Image mBgImg;
	protected UnityEngine.UI.Text mTitleTxt;
	protected UnityEngine.UI.Text mInfoTxt;
	protected UnityEngine.UI.Button mCancelBtn;
	protected UnityEngine.UI.Button mReviveBtn;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIRevive");
	}

	protected override void OnCreated()
	{
		// Set up control bindings

		base.OnCreated();
		Transform containerTransform = transform;
		// If this transform is the root transform, the fields stay null and no click handlers are
		// attached.
		if (containerTransform == ViewMgr.root.transform) return;

		mBgImg	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "bgImg");
		mTitleTxt	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "titleTxt");
		mTitleTxt.text = "Title";
		mInfoTxt	=	BaseTools.FindProperty<UnityEngine.UI.Text>(containerTransform, "infoTxt");
		mInfoTxt.text = "description blabla..";
		mCancelBtn	=	BaseTools.FindProperty<UnityEngine.UI.Button>(containerTransform, "cancelBtn");
		// Both buttons share one handler, so it must tell them apart by the GameObject it
		// receives. The assignment replaces any handler already set on that listener.
		EventTriggerListener.Get(mCancelBtn.gameObject).onClick = OnButtonClick;
		mReviveBtn	=	BaseTools.FindProperty<UnityEngine.UI.Button>(containerTransform, "reviveBtn");
		EventTriggerListener.Get(mReviveBtn.gameObject).onClick = OnButtonClick;
	}

}

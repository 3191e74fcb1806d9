/*
 * Binds the story battle view: unless the transform is the root transform, OnCreated stores the
 * child image named bg in mBg after the base setup, for subclasses to use.
 */
using UnityEngine;
using VALRARIX;
//Generated File, do not modify!
public class BaseUIStoryBattleView : ViewBase
{
	protected UnityEngine.UI.Image mBg;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIStoryBattle");
	}

	protected override void OnCreated()
	{
		// Set up control bindings

		base.OnCreated();
		Transform containerTransform = transform;
		if (containerTransform == ViewMgr.root.transform) return;

		mBg	=	BaseTools.FindProperty<UnityEngine.UI.Image>(containerTransform, "bg");
	}

}

/*
 * Base view for the UINormalTower prefab, which GetViewPrefab loads from AllPrefabs by name.
 * OnCreated caches the content root, its left and right containers, and the scroll rect and entry
 * container nested in the left one, all looked up by path under this transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalTowerView : ViewBase 
{
	protected RectTransform mContent;
	protected RectTransform mLeftContainer;
	protected ScrollRect mEntryMask;
	protected RectTransform mEntryContainer;
	protected RectTransform mRightContainer;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalTower");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mContent = BaseTools.FindProperty<RectTransform>(root, "content");
		mLeftContainer = BaseTools.FindProperty<RectTransform>(root, "content/leftContainer");
		mEntryMask = BaseTools.FindProperty<ScrollRect>(root, "content/leftContainer/entryMask");
		mEntryContainer = BaseTools.FindProperty<RectTransform>(root, "content/leftContainer/entryMask/entryContainer");
		mRightContainer = BaseTools.FindProperty<RectTransform>(root, "content/rightContainer");
	}

}

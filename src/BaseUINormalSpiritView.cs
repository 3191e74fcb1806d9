/*
 * Base view for the UINormalSpirit prefab. GetViewPrefab supplies the prefab asset, and OnCreated
 * caches the animator, scroll rect, entry container and title text found by path under this view's
 * transform, then replaces the title with placeholder text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalSpiritView : ViewBase 
{
	protected Animator mContents;
	protected ScrollRect mEntryMask;
	protected RectTransform mEntryContainer;
	protected Text mTitleTxt;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalSpirit");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mContents = BaseTools.FindProperty<Animator>(root, "contents");
		mEntryMask = BaseTools.FindProperty<ScrollRect>(root, "contents/entryMask");
		mEntryContainer = BaseTools.FindProperty<RectTransform>(root, "contents/entryMask/entryContainer");
		mTitleTxt = BaseTools.FindProperty<Text>(root, "contents/titleTxt");
		mTitleTxt.text = "New Text";
	}

}

/*
 * Binds the UINormalShop prefab to typed fields: GetViewPrefab names the asset, and OnCreated only
 * looks up children by path. It attaches no click handlers and writes no text, and it skips
 * everything when the view's transform is the view manager's root.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUINormalShopView : ViewBase
{
	protected UnityEngine.UI.Image mOverlayer;
	protected UnityEngine.Animator mLeftContainer;
	protected UnityEngine.UI.Image mNpcImg;
	protected UnityEngine.Animator mRightContainer;
	protected UnityEngine.RectTransform mTabContainer;
	protected UnityEngine.UI.ScrollRect mEntryMask;
	protected UnityEngine.RectTransform mEntryContainer;
	protected UnityEngine.UI.Image mArrowRight;
	protected UnityEngine.UI.Image mArrowLeft;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalShop");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var transform0 = transform;
		// On the root transform, every field stays null.
		if (transform0 == ViewMgr.root.transform) { return; }
		// overlayer is found directly under the view's transform; every other path goes through
		// contents. Both side containers are fetched as Animator components.
		mOverlayer = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "overlayer");
		mLeftContainer = BaseTools.FindProperty<UnityEngine.Animator>(transform0, "contents/leftContainer");
		mNpcImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftContainer/npcImg");
		mRightContainer = BaseTools.FindProperty<UnityEngine.Animator>(transform0, "contents/rightContainer");
		mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer/tabContainer");
		mEntryMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "contents/rightContainer/entryMask");
		mEntryContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer/entryMask/entryContainer");
		mArrowRight = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/rightContainer/arrowRight");
		mArrowLeft = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/rightContainer/arrowLeft");
	}

	
}

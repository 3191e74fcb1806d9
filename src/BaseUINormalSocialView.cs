/*
 * Binds the UINormalSocial prefab to typed fields: GetViewPrefab names the asset and OnCreated
 * looks up RectTransforms by path, with no text or click setup, returning early on the view
 * manager's root.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUINormalSocialView : ViewBase
{
	protected UnityEngine.RectTransform mContents;
	protected UnityEngine.RectTransform mTabContainer;
	protected UnityEngine.RectTransform mContainer;
	protected UnityEngine.RectTransform mComSocialFacebook;
	protected UnityEngine.RectTransform mComSocialMedias;
	protected UnityEngine.RectTransform mComSocialInGame;
	protected UnityEngine.RectTransform mComSocialSearch;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalSocial");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var transform0 = transform;
		if (transform0 == ViewMgr.root.transform) { return; }
		mContents = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents");
		mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/tabContainer");
		mContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/container");
		// The four social panels are siblings under contents/container. Each is taken only as a
		// RectTransform, so any component on those nodes has to be fetched by other code.
		mComSocialFacebook = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/container/ComSocialFacebook");
		mComSocialMedias = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/container/ComSocialMedias");
		mComSocialInGame = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/container/ComSocialInGame");
		mComSocialSearch = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/container/ComSocialSearch");
	}

	
}

/// <summary>
/// Binds the monster library prefab "UINormalMonsterLibrary" by finding a ScrollView, a title text
/// and a tab container under contents in OnCreated, unless the view is the root.
/// </summary>
public class BaseUINormalMonsterLibraryView : ViewBase
{
	protected ScrollView mScrollView;
	protected UnityEngine.UI.Text mTitleTxt;
	protected UnityEngine.RectTransform mTabContainer;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalMonsterLibrary");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		mScrollView = BaseTools.FindProperty<ScrollView>(transform, "contents/scrollView");
		mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "contents/titleTxt");
		// The title starts as "New Text" until other code replaces it.
		mTitleTxt.text = "New Text";
		mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents/tabContainer");
	}
	#endregion
}

/// <summary>
/// Binds the leaderboard prefab "UINormalLeaderboard": the player's own rank row under
/// contents/myRank, a scrolling list with its container and scrollbar, and a button container.
/// OnCreated finds each node by path and skips all lookups when the view is the root. No click
/// handler is wired here.
/// </summary>
public class BaseUINormalLeaderboardView : ViewBase
{
	protected UnityEngine.RectTransform mContents;
	protected UnityEngine.UI.Text mMyRankTxt;
	protected UnityEngine.UI.Text mMyNameTxt;
	protected UnityEngine.UI.Text mMyMedelTxt;
	protected UnityEngine.UI.Image mMyRankIcon;
	protected UnityEngine.UI.Image mMyThumbImg;
	protected UnityEngine.UI.Image mMyMedelIconImg;
	protected UnityEngine.UI.ScrollRect mListMask;
	protected UnityEngine.RectTransform mListContainer;
	protected UnityEngine.UI.Scrollbar mScrollbar;
	protected UnityEngine.RectTransform mButtonContainer;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalLeaderboard");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		mContents = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents");
		mMyRankTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "contents/myRank/myRankTxt");
		// The three rank row texts start as the fixed strings "88", "Player name" and "88888",
		// which stay on screen until other code replaces them.
		mMyRankTxt.text = "88";
		mMyNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "contents/myRank/myNameTxt");
		mMyNameTxt.text = "Player name";
		mMyMedelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "contents/myRank/myMedelTxt");
		mMyMedelTxt.text = "88888";
		mMyRankIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "contents/myRank/myRankIcon");
		mMyThumbImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "contents/myRank/myThumbImg");
		mMyMedelIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "contents/myRank/myMedelIconImg");
		mListMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform, "contents/listMask");
		mListContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents/listMask/listContainer");
		// The Scrollbar is found by its path under listMask; it is not linked to the ScrollRect
		// here.
		mScrollbar = BaseTools.FindProperty<UnityEngine.UI.Scrollbar>(transform, "contents/listMask/Scrollbar");
		// The button container is only found; any buttons inside it are not wired here.
		mButtonContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents/buttonContainer");
	}
	#endregion
}

/// <summary>
/// Binds the mission list prefab "UINormalMissionList": a mask background, left and right
/// containers, and a MissionList panel holding a background, a ScrollView, a title and a close
/// button, plus a ComPopupList beside that panel. OnCreated finds each node by path, sets the title
/// to "BIG TITLE NAME" and wires only the close button to OnButtonClick. It does nothing when the
/// view is the root.
/// </summary>
public class BaseUINormalMissionListView : ViewBase
{
	protected UnityEngine.UI.Image mMaskBg;
	protected UnityEngine.RectTransform mLeftContainer;
	protected UnityEngine.RectTransform mRightContainer;
	protected UnityEngine.RectTransform mMissionList;
	protected UnityEngine.UI.Image mBgImg;
	protected ScrollView mScrollView;
	protected UnityEngine.UI.Text mTitleTxt;
	protected UnityEngine.UI.Button mCloseBtn;
	protected ComPopupList mComPopupList;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalMissionList");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		// maskBg is at the top level, outside contents.
		mMaskBg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "maskBg");
		mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents/leftContainer");
		mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents/rightContainer");
		mMissionList = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "contents/rightContainer/MissionList");
		mBgImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "contents/rightContainer/MissionList/bgImg");
		mScrollView = BaseTools.FindProperty<ScrollView>(transform, "contents/rightContainer/MissionList/scrollView");
		mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "contents/rightContainer/MissionList/titleTxt");
		mTitleTxt.text = "BIG TITLE NAME";
		mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform, "contents/rightContainer/MissionList/closeBtn");
		EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
		// ComPopupList sits directly under rightContainer, beside MissionList rather than inside
		// it.
		mComPopupList = BaseTools.FindProperty<ComPopupList>(transform, "contents/rightContainer/ComPopupList");
	}
	#endregion
}

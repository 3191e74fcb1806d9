/// <summary>
/// Binds the dungeon screen prefab "UINormalDungeon" to typed fields: an Animator on content, then
/// top, left and right containers with their texts, images, a time slider and a ready button.
/// OnCreated finds each node by path under the view's transform, writes fixed starting strings into
/// the Text fields, and sends clicks on the slider and the ready button to the shared
/// OnButtonClick. Nothing is looked up when the view is the root.
/// </summary>
public class BaseUINormalDungeonView : ViewBase
{
	protected UnityEngine.Animator mContent;
	protected UnityEngine.RectTransform mTopContainer;
	protected UnityEngine.RectTransform mDayContainer;
	protected UnityEngine.UI.Slider mTimeLeftBar;
	protected UnityEngine.UI.Text mRewardTxt;
	protected UnityEngine.UI.Text mRewardNumTxt;
	protected UnityEngine.UI.Text mTimeLeftTxt;
	protected UnityEngine.UI.Image mIconImg;
	protected UnityEngine.UI.Image mRewardIconImg;
	protected UnityEngine.RectTransform mLeftContainer;
	protected UnityEngine.RectTransform mDifficultyContainer;
	protected UnityEngine.UI.Text mDifficultyTxt;
	protected UnityEngine.RectTransform mRightContainer;
	protected UnityEngine.UI.Text mDungeonNameTxt;
	protected UnityEngine.RectTransform mEnemyContainer;
	protected UnityEngine.UI.Button mReadyBtn;
	protected UnityEngine.UI.Text mDungeonLabelTxt;
	#region Override

	internal override UnityEngine.GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<UnityEngine.GameObject>("UINormalDungeon");
	}

	protected override void OnCreated()
	{
		base.OnCreated();

		var transform = base.transform;

		// Returning here leaves all fields unassigned.
		if (transform == ViewMgr.root.transform)
		{
			return;
		}

		mContent = BaseTools.FindProperty<UnityEngine.Animator>(transform, "content");
		mTopContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "content/topContainer");
		mDayContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "content/topContainer/dayContainer");
		mTimeLeftBar = BaseTools.FindProperty<UnityEngine.UI.Slider>(transform, "content/topContainer/timeLeftBar");
		// The Slider is given a click listener like a button, so a tap on the time bar also
		// reaches OnButtonClick.
		EventTriggerListener.Get(mTimeLeftBar.gameObject).onClick = OnButtonClick;
		mRewardTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "content/topContainer/rewardTxt");
		// Both reward texts start as "Reward:"; every other Text here starts as "New Text" until
		// other code replaces it.
		mRewardTxt.text = "Reward:";
		mRewardNumTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "content/topContainer/rewardNumTxt");
		mRewardNumTxt.text = "Reward:";
		mTimeLeftTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "content/topContainer/timeLeftTxt");
		mTimeLeftTxt.text = "New Text";
		mIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "content/topContainer/iconImg");
		mRewardIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform, "content/topContainer/rewardIconImg");
		mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "content/leftContainer");
		mDifficultyContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "content/leftContainer/difficultyContainer");
		// difficultyTxt is a sibling of difficultyContainer under leftContainer, not a child of
		// it.
		mDifficultyTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "content/leftContainer/difficultyTxt");
		mDifficultyTxt.text = "New Text";
		mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "content/rightContainer");
		mDungeonNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "content/rightContainer/dungeonNameTxt");
		mDungeonNameTxt.text = "New Text";
		mEnemyContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform, "content/rightContainer/enemyContainer");
		mReadyBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform, "content/rightContainer/readyBtn");
		// The ready button is the second and last control in this view wired to OnButtonClick.
		EventTriggerListener.Get(mReadyBtn.gameObject).onClick = OnButtonClick;
		mDungeonLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform, "content/rightContainer/dungeonLabelTxt");
		mDungeonLabelTxt.text = "New Text";
	}
	#endregion
}

/*
 * Binds the mission panel prefab's child widgets to protected fields that subclasses can read and
 * fill. GetViewPrefab names the prefab asset. OnCreated first runs the base setup, then finds each
 * widget by its slash-separated path under this view's transform, writes placeholder text into the
 * labels and points the clickable widgets at the shared OnButtonClick handler. Every field stays
 * null until OnCreated gets past the root check.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUIMissionPanelView : ViewBase 
{   			
	protected UnityEngine.UI.Image mBgMask;
	protected UnityEngine.UI.Text mProgressLabel;
	protected UnityEngine.UI.Slider mProgressBar;
	protected UnityEngine.UI.Text mProgressTxt;
	protected UnityEngine.UI.Image mRewardImg;
	protected UnityEngine.UI.Button mHelpBtn;
	protected UnityEngine.UI.Button mCloseBtn;
	protected UnityEngine.UI.Text mTitleTxt;
	protected UnityEngine.UI.Text mContentTxt;
	protected UnityEngine.UI.Button mCollectBtn;
	protected UnityEngine.UI.Button mShowmeBtn;
	protected UnityEngine.UI.Text mRewardsLabel;
	protected UnityEngine.RectTransform mRewardsBar;
	protected UnityEngine.UI.Text mNameTxt;
	protected UnityEngine.UI.Image mIconImg;

	/// <summary>
	/// Returns the prefab stored as "UIMissionPanel"; every path searched in OnCreated has to exist
	/// in this prefab's hierarchy.
	/// </summary>
	internal override GameObject GetViewPrefab () {
		return AllPrefabs.inst.getAsset<GameObject>("UIMissionPanel");
	}

	// Use this for initialization
	protected override void OnCreated () {
		base.OnCreated ();

		Transform tr = transform;

		// On the view manager's root transform the method returns before any lookup, so all fields
		// are left null there.
		if (tr == ViewMgr.root.transform) {
			return;
		}

		mBgMask = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "bgMask");
		mProgressLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "progress/progressContainer/progressLabel");
		mProgressLabel.text = "New Text";
		mProgressBar = BaseTools.FindProperty<UnityEngine.UI.Slider>(tr, "progress/progressContainer/progressBar");
		// The slider is routed to the same OnButtonClick as the buttons, so that handler also
		// receives clicks on the bar; assigning with = replaces any handler set earlier on this
		// listener.
		EventTriggerListener.Get(mProgressBar.gameObject).onClick = OnButtonClick;
		mProgressTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "progress/progressContainer/progressTxt");
		mProgressTxt.text = "0/1";
		mRewardImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "progress/progressContainer/rewardImg");
		mHelpBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tr, "progress/helpBtn");
		EventTriggerListener.Get(mHelpBtn.gameObject).onClick = OnButtonClick;
		mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tr, "content/closeBtn");
		EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
		mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "content/titleTxt");
		mTitleTxt.text = "Leveling Up Hero (3/20)";
		mContentTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "content/contentTxt");
		mContentTxt.text = "New TextNew TextNew TextNew Text";
		mCollectBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tr, "content/collectBtn");
		EventTriggerListener.Get(mCollectBtn.gameObject).onClick = OnButtonClick;
		mShowmeBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tr, "content/showmeBtn");
		EventTriggerListener.Get(mShowmeBtn.gameObject).onClick = OnButtonClick;
		mRewardsLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "content/progressContainer/rewardsLabel");
		mRewardsLabel.text = "New Text";
		// rewardsBar is fetched as a plain RectTransform, and nameTxt and iconImg below are its
		// children, so moving them out of it in the prefab breaks both paths.
		mRewardsBar = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "content/progressContainer/rewardsBar");
		mNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "content/progressContainer/rewardsBar/nameTxt");
		mNameTxt.text = "Name";
		mIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "content/progressContainer/rewardsBar/iconImg");
	}


}

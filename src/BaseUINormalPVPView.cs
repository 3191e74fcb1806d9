/*
 * Binds the UINormalPVP prefab to typed fields. GetViewPrefab returns the asset by name.
 * OnCreated, once the base class has run and the root check passes, finds every child under
 * leftContainer and rightContainer by path, writes placeholder strings into the text fields and
 * sends clicks from the rewards, collect and battle buttons to the shared OnButtonClick. Paths
 * here start at leftContainer and rightContainer with no contents node above them, following this
 * prefab's own hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUINormalPVPView : ViewBase
{
	protected UnityEngine.RectTransform mLeftContainer;
	protected UnityEngine.UI.Text mMadelTxt;
	protected UnityEngine.UI.Text mUserNameTxt;
	protected UnityEngine.UI.Image mIconImg;
	protected UnityEngine.UI.Button mRewardsBtn;
	protected UnityEngine.UI.Text mRankTxt;
	protected UnityEngine.UI.Text mRankValueTxt;
	protected UnityEngine.UI.Text mWinRateTxt;
	protected UnityEngine.UI.Text mWinRateValueTxt;
	protected UnityEngine.UI.Text mWinTxt;
	protected UnityEngine.UI.Text mWinValueTxt;
	protected UnityEngine.UI.Text mWinStreakTxt;
	protected UnityEngine.UI.Text mWinStreakValueTxt;
	protected UnityEngine.UI.Text mTime;
	protected UnityEngine.UI.Text mTimeLabel;
	protected UnityEngine.UI.Text mTierLevelTxt;
	protected UnityEngine.UI.Button mCollectBtn;
	protected UnityEngine.RectTransform mRightContainer;
	protected UnityEngine.RectTransform mButtonContainer;
	protected UnityEngine.UI.ScrollRect mListMask;
	protected UnityEngine.RectTransform mListContainer;
	protected UnityEngine.UI.Scrollbar mScrollbar;
	protected UnityEngine.UI.Text mLabelTxt;
	protected UnityEngine.UI.Text mCountdownTxt;
	protected UnityEngine.UI.Button mBattleBtn;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalPVP");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var transform0 = transform;
		// On the view manager's root transform, nothing below runs: all fields stay null and no
		// clicks are routed.
		if (transform0 == ViewMgr.root.transform) { return; }
		mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "leftContainer");
		mMadelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/madelTxt");
		mMadelTxt.text = "New Text";
		mUserNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/userNameTxt");
		mUserNameTxt.text = "New Text";
		mIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "leftContainer/iconImg");
		mRewardsBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "leftContainer/rewardsBtn");
		// The first of three click registrations. Each uses =, replacing any onClick the listener
		// already held.
		EventTriggerListener.Get(mRewardsBtn.gameObject).onClick = OnButtonClick;
		mRankTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/rankTxt");
		// Each caption and value pair gets fixed strings. All four captions receive the same Rank:
		// 8888 text, so the win rate, win and streak captions show it until other code sets them.
		mRankTxt.text = "Rank: 8888";
		mRankValueTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/rankValueTxt");
		mRankValueTxt.text = "8888";
		mWinRateTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/winRateTxt");
		mWinRateTxt.text = "Rank: 8888";
		mWinRateValueTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/winRateValueTxt");
		mWinRateValueTxt.text = "8888";
		mWinTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/winTxt");
		mWinTxt.text = "Rank: 8888";
		mWinValueTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/winValueTxt");
		mWinValueTxt.text = "8888";
		mWinStreakTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/winStreakTxt");
		mWinStreakTxt.text = "Rank: 8888";
		mWinStreakValueTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/winStreakValueTxt");
		mWinStreakValueTxt.text = "8888";
		mTime = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/time");
		// The clock and season labels start as fixed strings. Nothing in this class updates them
		// over time, so any running display depends on other code writing to mTime or
		// mCountdownTxt.
		mTime.text = "00:00:00";
		mTimeLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/timeLabel");
		mTimeLabel.text = "Season Ends:";
		mTierLevelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "leftContainer/tierLevelTxt");
		mTierLevelTxt.text = "III";
		mCollectBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "leftContainer/collectBtn");
		EventTriggerListener.Get(mCollectBtn.gameObject).onClick = OnButtonClick;
		mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "rightContainer");
		mButtonContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "rightContainer/buttonContainer");
		mListMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "rightContainer/listMask");
		mListContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "rightContainer/listMask/listContainer");
		// The scrollbar is found under listMask, beside listContainer, so moving it in the prefab
		// changes the path needed here.
		mScrollbar = BaseTools.FindProperty<UnityEngine.UI.Scrollbar>(transform0, "rightContainer/listMask/Scrollbar");
		mLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "rightContainer/labelTxt");
		mLabelTxt.text = "New Text";
		mCountdownTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "rightContainer/countdownTxt");
		mCountdownTxt.text = "New Text";
		mBattleBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "rightContainer/battleBtn");
		// The battle button is the last control routed to the shared handler, which receives
		// rewards, collect and battle clicks alike.
		EventTriggerListener.Get(mBattleBtn.gameObject).onClick = OnButtonClick;
	}

	
}

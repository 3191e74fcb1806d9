/*
 * Binds the UINormalQuest prefab to typed fields. GetViewPrefab names the asset, and OnCreated
 * resolves each child path under contents, seeds labels with fixed text and routes the two tab
 * buttons and the progress slider to the inherited OnButtonClick. All of this is skipped when the
 * view's transform is the view manager's root.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUINormalQuestView : ViewBase
{
	protected UnityEngine.RectTransform mLeftContainer;
	protected UnityEngine.UI.Image mNpcImg;
	protected UnityEngine.RectTransform mRightContainer;
	protected UnityEngine.RectTransform mTabContainer;
	protected UnityEngine.UI.Button mTabQuest;
	protected UnityEngine.UI.Button mTabAchievement;
	protected UnityEngine.UI.Text mTipLabel;
	protected UnityEngine.RectTransform mStatusContainer;
	protected UnityEngine.UI.Slider mComProgressBar;
	protected UnityEngine.UI.Text mProgressTxt;
	protected UnityEngine.UI.Text mStatusLabel;
	protected ComRewardItem mRewardItem;
	protected UnityEngine.UI.Text mRewardName;
	protected UnityEngine.UI.ScrollRect mEntryMask;
	protected UnityEngine.RectTransform mEntryContainer;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalQuest");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var transform0 = transform;
		// Returning here leaves every field null and no control wired.
		if (transform0 == ViewMgr.root.transform) { return; }
		mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftContainer");
		mNpcImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftContainer/npcImg");
		mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer");
		mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer/tabContainer");
		mTabQuest = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/rightContainer/tabContainer/tabQuest");
		// Both tabs share the one click handler. Each uses =, replacing any previous onClick on
		// its listener.
		EventTriggerListener.Get(mTabQuest.gameObject).onClick = OnButtonClick;
		mTabAchievement = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/rightContainer/tabContainer/tabAchievement");
		EventTriggerListener.Get(mTabAchievement.gameObject).onClick = OnButtonClick;
		mTipLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightContainer/tipLabel");
		mTipLabel.text = "tip";
		mStatusContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer/statusContainer");
		mComProgressBar = BaseTools.FindProperty<UnityEngine.UI.Slider>(transform0, "contents/rightContainer/statusContainer/ComProgressBar");
		// A Slider receives the click listener too, so clicks on the progress bar reach the same
		// OnButtonClick as the two tabs.
		EventTriggerListener.Get(mComProgressBar.gameObject).onClick = OnButtonClick;
		mProgressTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightContainer/statusContainer/progressTxt");
		// Progress, status and reward-name labels all get fixed starting strings that stay until
		// other code overwrites them.
		mProgressTxt.text = "88/88";
		mStatusLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightContainer/statusContainer/statusLabel");
		mStatusLabel.text = "STATUS";
		// The reward slot is fetched as a ComRewardItem component rather than a plain UI type.
		mRewardItem = BaseTools.FindProperty<ComRewardItem>(transform0, "contents/rightContainer/statusContainer/rewardItem");
		mRewardName = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightContainer/statusContainer/rewardName");
		mRewardName.text = "3-6 star monster";
		mEntryMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "contents/rightContainer/entryMask");
		mEntryContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer/entryMask/entryContainer");
	}

	
}

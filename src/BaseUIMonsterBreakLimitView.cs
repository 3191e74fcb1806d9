/*
 * Binds the monster break-limit screen's widgets to protected fields, split between a left
 * container and a right container that are each fetched as an Animator. After the base setup,
 * OnCreated resolves every path under "contents", seeds the labels with placeholder text and
 * routes the confirm button to OnButtonClick. The right side ends in a ScrollView component. The
 * fields stay null when the view sits on the view manager's root transform.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUIMonsterBreakLimitView : ViewBase 
{   			
	protected UnityEngine.Animator mLeftContainer;
	protected UnityEngine.UI.Text mSelectedNameTxt;
	protected UnityEngine.RectTransform mMonsterContainer1;
	protected UnityEngine.RectTransform mTargetContainer;
	protected UnityEngine.RectTransform mMonsterContainer2;
	protected UnityEngine.RectTransform mMaterialContainer;
	protected UnityEngine.UI.Text mLabel1;
	protected UnityEngine.UI.Text mLabel2;
	protected UnityEngine.UI.Text mLabel3;
	protected UnityEngine.UI.Button mConfirmBtn;
	protected UnityEngine.UI.Text mLabelTxt;
	protected UnityEngine.UI.Image mCostIcon;
	protected UnityEngine.UI.Text mCostNumTxt;
	protected UnityEngine.UI.Text mCostLabelTxt;
	protected UnityEngine.Animator mRightContainer;
	protected UnityEngine.UI.Text mSelecterTitleTxt;
	protected ScrollView mScrollView;

	internal override GameObject GetViewPrefab () {
		return AllPrefabs.inst.getAsset<GameObject>("UIMonsterBreakLimit");
	}

	// Use this for initialization
	protected override void OnCreated () {
		base.OnCreated ();

		Transform tr = transform;

		// Returning here skips every lookup below, so code in subclasses has to expect null fields
		// on the root.
		if (tr == ViewMgr.root.transform) {
			return;
		}

		// Both containers are looked up as Animator components, so these lookups depend on an
		// Animator being present on those nodes, not just a RectTransform.
		mLeftContainer = BaseTools.FindProperty<UnityEngine.Animator>(tr, "contents/leftContainer");
		mSelectedNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/selectedNameTxt");
		mSelectedNameTxt.text = "New Text";
		mMonsterContainer1 = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/monsterContainer1");
		// targetContainer and materialContainer sit inside monsterContainer1 and monsterContainer2
		// respectively, so their paths repeat the parent's path.
		mTargetContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/monsterContainer1/targetContainer");
		mMonsterContainer2 = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/monsterContainer2");
		mMaterialContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/monsterContainer2/materialContainer");
		mLabel1 = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/label1");
		mLabel1.text = "New Text";
		mLabel2 = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/label2");
		mLabel2.text = "New Text";
		mLabel3 = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/label3");
		mLabel3.text = "New Text";
		mConfirmBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tr, "contents/leftContainer/confirmBtn");
		// Confirm is the only control in this view given a click handler; assigning with =
		// replaces any earlier onClick on the listener.
		EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
		mLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/confirmBtn/labelTxt");
		// The button caption lives in a child Text node and is set apart from the button itself.
		mLabelTxt.text = "START";
		mCostIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/costIcon");
		mCostNumTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/costNumTxt");
		mCostNumTxt.text = "888";
		mCostLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/costLabelTxt");
		mCostLabelTxt.text = "cost";
		mRightContainer = BaseTools.FindProperty<UnityEngine.Animator>(tr, "contents/rightContainer");
		mSelecterTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/rightContainer/selecterTitleTxt");
		mSelecterTitleTxt.text = "New Text";
		// The ScrollView is only located here, not filled.
		mScrollView = BaseTools.FindProperty<ScrollView>(tr, "contents/rightContainer/scrollView");
	}


}

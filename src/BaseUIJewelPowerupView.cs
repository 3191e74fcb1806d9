/*
 * Binds the jewel power-up screen, whose prefab splits into a left side under
 * "contents/leftContainer" and a right side under "contents/rightContainer". After base setup and
 * the root check, OnCreated looks up every element from the view's transform. It writes
 * placeholder text such as "+5", "888" and "20/30" into the labels. It also registers the confirm,
 * add and order buttons and both progress sliders with the shared OnButtonClick handler.
 * Containers, icons, the popup filter and the scroll components are only looked up here.
 */
using UnityEngine;
using UnityEngine.UI;

	public class BaseUIJewelPowerupView : ViewBase {

		#region == protected property should not be edit


		protected UnityEngine.RectTransform mLeftContainer;

		protected UnityEngine.RectTransform mTargetContainer;

		protected UnityEngine.UI.Text mNameTxt;

		protected UnityEngine.UI.Text mEffectLabel1;

		protected UnityEngine.UI.Text mEffectLabel2;

		protected UnityEngine.UI.Text mEffectLabel3;

		protected UnityEngine.UI.Text mSelectedNameTxt;

		/// <summary>
		/// The progress slider, level text, progress text and icon come in two matching sets under
		/// "fuseBorder": one set for the label "After" and one for "Current".
		/// </summary>
		protected UnityEngine.UI.Slider mAfterProgress;

		protected UnityEngine.UI.Slider mCurrentProgress;

		protected UnityEngine.UI.Text mCurrentLabel;

		protected UnityEngine.UI.Text mAfterLabel;

		protected UnityEngine.UI.Text mAfterLv;

		protected UnityEngine.UI.Text mCurrentLv;

		protected UnityEngine.UI.Text mAfterProgressTxt;

		protected UnityEngine.UI.Text mCurrentProgressTxt;

		protected UnityEngine.RectTransform mMaterialContainer;

		protected UnityEngine.UI.Image mAfterIcon;

		protected UnityEngine.UI.Image mCurrentIcon;

		protected UnityEngine.UI.Button mConfirmBtn;

		protected UnityEngine.UI.Text mLabelTxt;

		protected UnityEngine.UI.Text mCostLabelTxt;

		protected UnityEngine.UI.Text mCostNumTxt;

		protected UnityEngine.UI.Image mCostIcon;

		protected UnityEngine.RectTransform mRightContainer;

		protected UnityEngine.UI.Text mCountTxt;

		protected GameButton mAddBtn;

		/// <summary>
		/// mMask is the ScrollRect on the "mask" child, and mContainerSpr is its "containerSpr"
		/// child. mScrollView is a separate ScrollView component on "scrollView".
		/// </summary>
		protected UnityEngine.UI.ScrollRect mMask;

		protected UnityEngine.RectTransform mContainerSpr;

		/// <summary>
		/// A ComPopupList on "typeFilter". It is looked up only, with no listener attached here.
		/// </summary>
		protected ComPopupList mTypeFilter;

		protected UnityEngine.UI.Text mOrderTxt;

		protected UnityEngine.UI.Button mOrderBtn;

		protected ScrollView mScrollView;


		#endregion
		#region == Setup

		internal override GameObject GetViewPrefab()
		{
			// Resolves the prefab under the key "UIJewelPowerup". The key must match the name
			// registered in AllPrefabs.
			return AllPrefabs.inst.getAsset<GameObject>("UIJewelPowerup");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			base.OnCreated();

			Transform tsf_ = base.transform;
			// At the ViewMgr root every lookup below is skipped, and all fields stay null.
			if (tsf_ == ViewMgr.root.transform)
				return;
	
										mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/leftContainer");
				// The target slot's fields sit deep under "fuseBorder/targetJewelSlot". Renaming
				// any level of that chain in the prefab changes the path these strings must match.
				mTargetContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/leftContainer/fuseBorder/targetJewelSlot/targetContainer");
								mNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/targetJewelSlot/nameTxt");
		mNameTxt.text = "New Text";
		
										mEffectLabel1 = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/targetJewelSlot/effectContainer/effectLabel1");
		mEffectLabel1.text = "New Text";
		
										mEffectLabel2 = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/targetJewelSlot/effectContainer/effectLabel2");
		mEffectLabel2.text = "New Text";
		
										mEffectLabel3 = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/targetJewelSlot/effectContainer/effectLabel3");
		mEffectLabel3.text = "New Text";
		
								mSelectedNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/selectedNameTxt");
		mSelectedNameTxt.text = "New Text";
		
										mAfterProgress = BaseTools.FindProperty<UnityEngine.UI.Slider>(tsf_,"contents/leftContainer/fuseBorder/afterProgress");
// Sliders are registered for clicks through EventTriggerListener the same way buttons are, so
// OnButtonClick also receives clicks on both progress bars.
EventTriggerListener.Get(mAfterProgress.gameObject).onClick = OnButtonClick;
								mCurrentProgress = BaseTools.FindProperty<UnityEngine.UI.Slider>(tsf_,"contents/leftContainer/fuseBorder/currentProgress");
EventTriggerListener.Get(mCurrentProgress.gameObject).onClick = OnButtonClick;
								mCurrentLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/currentLabel");
		mCurrentLabel.text = "Current";
		
								mAfterLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/afterLabel");
		mAfterLabel.text = "After";
		
								mAfterLv = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/afterLv");
		mAfterLv.text = "+5";
		
								mCurrentLv = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/currentLv");
		mCurrentLv.text = "+5";
		
								mAfterProgressTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/afterProgressTxt");
		mAfterProgressTxt.text = "New Text";
		
								mCurrentProgressTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/fuseBorder/currentProgressTxt");
		mCurrentProgressTxt.text = "New Text";
		
								mMaterialContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/leftContainer/fuseBorder/materialContainer");
				mAfterIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"contents/leftContainer/fuseBorder/afterIcon");
				mCurrentIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"contents/leftContainer/fuseBorder/currentIcon");
						mConfirmBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"contents/leftContainer/confirmBtn");
EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
								mLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/confirmBtn/labelTxt");
		// The confirm button's label is a child of the button and is looked up separately by its
		// full path.
		mLabelTxt.text = "START";
		
								mCostLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/costLabelTxt");
		mCostLabelTxt.text = "cost";
		
								mCostNumTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/leftContainer/costNumTxt");
		mCostNumTxt.text = "888";
		
										mCostIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"contents/leftContainer/costIcon");
				mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/rightContainer");
								mCountTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/rightContainer/slotCounter/countTxt");
		// "20/30" is only a starting text. The counter is plain text here and is not computed.
		mCountTxt.text = "20/30";
		
								mAddBtn = BaseTools.FindProperty<GameButton>(tsf_,"contents/rightContainer/slotCounter/addBtn");
EventTriggerListener.Get(mAddBtn.gameObject).onClick = OnButtonClick;
								mMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(tsf_,"contents/rightContainer/mask");
		mContainerSpr = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/rightContainer/mask/containerSpr");
		// The filter, mask and scroll view get no click handlers. Only the add and order buttons
		// on the right side do.
		mTypeFilter = BaseTools.FindProperty<ComPopupList>(tsf_,"contents/rightContainer/typeFilter");
								mOrderTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"contents/rightContainer/orderTxt");
		mOrderTxt.text = "Easy";
		
								mOrderBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"contents/rightContainer/orderBtn");
EventTriggerListener.Get(mOrderBtn.gameObject).onClick = OnButtonClick;
								mScrollView = BaseTools.FindProperty<ScrollView>(tsf_,"contents/rightContainer/scrollView");
				}
		#endregion
	}

/*
 * Binds the daily gift screen's prefab to typed fields. GetViewPrefab supplies the prefab by asset
 * key. OnCreated first runs the ViewBase setup, then looks up each child from the view's transform
 * by path. It hooks the close button to the shared OnButtonClick handler and writes starting text
 * into the labels. The protected fields are filled only by OnCreated, so subclasses can use them
 * only after it has run, and only when the view is not the root.
 */
using UnityEngine;
using UnityEngine.UI;

	public class BaseUIDailyBonusView : ViewBase {

		#region == protected property should not be edit


		/// <summary>
		/// Set in OnCreated from the "btnClose" child. It is null before OnCreated runs, and it
		/// stays null when OnCreated returns early at the root check.
		/// </summary>
		protected UnityEngine.UI.Button mBtnClose;

		protected UnityEngine.UI.Text mTxtTitle;

		protected UnityEngine.UI.Text mTxtInfo1;

		protected UnityEngine.UI.Text mTxtInfo2;

		/// <summary>
		/// This is the parent of the 28 reward slots below. Its path prefix also appears in every
		/// slot lookup.
		/// </summary>
		protected UnityEngine.RectTransform mRewardsContainer;

		/// <summary>
		/// There is one field per reward slot: mReward__N_ is the child named "reward (N)", so
		/// mReward__7_ comes from "rewardsContainer/reward (7)". Adding or removing a slot in the
		/// prefab means adding or removing a field and its lookup line by hand.
		/// </summary>
		protected ComDailyBonusItem mReward__1_;

		protected ComDailyBonusItem mReward__2_;

		protected ComDailyBonusItem mReward__3_;

		protected ComDailyBonusItem mReward__4_;

		protected ComDailyBonusItem mReward__5_;

		protected ComDailyBonusItem mReward__6_;

		protected ComDailyBonusItem mReward__7_;

		protected ComDailyBonusItem mReward__8_;

		protected ComDailyBonusItem mReward__9_;

		protected ComDailyBonusItem mReward__10_;

		protected ComDailyBonusItem mReward__11_;

		protected ComDailyBonusItem mReward__12_;

		protected ComDailyBonusItem mReward__13_;

		protected ComDailyBonusItem mReward__14_;

		protected ComDailyBonusItem mReward__15_;

		protected ComDailyBonusItem mReward__16_;

		protected ComDailyBonusItem mReward__17_;

		protected ComDailyBonusItem mReward__18_;

		protected ComDailyBonusItem mReward__19_;

		protected ComDailyBonusItem mReward__20_;

		protected ComDailyBonusItem mReward__21_;

		protected ComDailyBonusItem mReward__22_;

		protected ComDailyBonusItem mReward__23_;

		protected ComDailyBonusItem mReward__24_;

		protected ComDailyBonusItem mReward__25_;

		protected ComDailyBonusItem mReward__26_;

		protected ComDailyBonusItem mReward__27_;

		protected ComDailyBonusItem mReward__28_;

		/// <summary>
		/// mNext and its three children come from the "next" subtree. mInfoNext sits one level
		/// deeper, under "imageBgNext".
		/// </summary>
		protected UnityEngine.RectTransform mNext;

		protected UnityEngine.UI.RawImage mIconNext;

		protected UnityEngine.UI.Text mTitleNext;

		protected UnityEngine.UI.Text mInfoNext;

		/// <summary>
		/// mEnd and mInfoEnd come from the "end" subtree. They are only looked up and labelled
		/// here; nothing here shows or hides them.
		/// </summary>
		protected UnityEngine.UI.Image mEnd;

		protected UnityEngine.UI.Text mInfoEnd;


		#endregion
		#region == Setup

		/// <summary>
		/// Resolves the prefab through the shared AllPrefabs instance under the key "UIDailyBonus".
		/// The key must match the name registered there.
		/// </summary>
		internal override GameObject GetViewPrefab()
		{
			return AllPrefabs.inst.getAsset<GameObject>("UIDailyBonus");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			// Base setup runs first, so whatever ViewBase.OnCreated prepares is in place before
			// the lookups below.
			base.OnCreated();

			Transform tsf_ = base.transform;
			// When this view's transform is the ViewMgr root itself, every lookup is skipped and
			// all fields stay null. Code that uses the fields must allow for that case.
			if (tsf_ == ViewMgr.root.transform)
				return;
	
			mBtnClose = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"btnClose");
// Assigning onClick with = replaces any handler the listener already had instead of adding to it.
EventTriggerListener.Get(mBtnClose.gameObject).onClick = OnButtonClick;
								mTxtTitle = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"title/txtTitle");
		// Label texts written here overwrite whatever the prefab held. Code that fills in real
		// content must set these labels after OnCreated runs, or its text is replaced.
		mTxtTitle.text = "Daily Gift";
		
								mTxtInfo1 = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"txtInfo1");
		mTxtInfo1.text = "TTTT";
		
								mTxtInfo2 = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"txtInfo2");
		mTxtInfo2.text = "TTTT";
		
										mRewardsContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"rewardsContainer");
		// Slots are looked up in order 1 to 28. Each path is given from tsf_, not from
		// mRewardsContainer, so it carries the full "rewardsContainer/" prefix.
		mReward__1_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (1)");
		mReward__2_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (2)");
		mReward__3_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (3)");
		mReward__4_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (4)");
		mReward__5_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (5)");
		mReward__6_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (6)");
		mReward__7_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (7)");
		mReward__8_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (8)");
		mReward__9_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (9)");
		mReward__10_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (10)");
		mReward__11_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (11)");
		mReward__12_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (12)");
		mReward__13_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (13)");
		mReward__14_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (14)");
		mReward__15_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (15)");
		mReward__16_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (16)");
		mReward__17_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (17)");
		mReward__18_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (18)");
		mReward__19_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (19)");
		mReward__20_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (20)");
		mReward__21_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (21)");
		mReward__22_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (22)");
		mReward__23_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (23)");
		mReward__24_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (24)");
		mReward__25_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (25)");
		mReward__26_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (26)");
		mReward__27_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (27)");
		mReward__28_ = BaseTools.FindProperty<ComDailyBonusItem>(tsf_,"rewardsContainer/reward (28)");
				mNext = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"next");
		mIconNext = BaseTools.FindProperty<UnityEngine.UI.RawImage>(tsf_,"next/iconNext");
		
								mTitleNext = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"next/titleNext");
		mTitleNext.text = "Next";
		
								mInfoNext = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"next/imageBgNext/infoNext");
		// This fixed text names day 28, which matches the count of reward slots bound above.
		mInfoNext.text = "Claim at Day 28";
		
										mEnd = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"end");
		
								mInfoEnd = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"end/infoEnd");
		mInfoEnd.text = "All done come ntext week to see more";
		
				}
		#endregion
	}

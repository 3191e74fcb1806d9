/*
 * Binds the mission help panel. OnCreated looks up the background, two images, info title and
 * text, a close button, a progress bar with stage labels and icons, a description line and a
 * reward container. It writes starting text into each label. The close button and the progress
 * slider both go to the shared OnButtonClick handler.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

	public class BaseUIMissionHelpPanelView : ViewBase {

		#region == protected property should not be edit


		protected UnityEngine.UI.Image mBgImg;

		protected UnityEngine.UI.Image mImage;

		/// <summary>
		/// Maps to the child named "Image (1)", while mImage maps to "Image".
		/// </summary>
		protected UnityEngine.UI.Image mImage__1_;

		protected UnityEngine.UI.Text mInfoTxt;

		protected UnityEngine.UI.Text mInfoTitle;

		protected UnityEngine.UI.Button mCloseBtn;

		protected UnityEngine.UI.Slider mProgressBar;

		/// <summary>
		/// The bound stage elements are label 0, labels 2 to 4 and icons 2 to 4. Field names keep
		/// the prefab's numbering, so the numbers do not count the fields.
		/// </summary>
		protected UnityEngine.UI.Text mProgressLabel0Txt;

		protected UnityEngine.UI.Image mProgressIcon2Img;

		protected UnityEngine.UI.Text mProgressLabel2Txt;

		protected UnityEngine.UI.Text mProgressLabel3Txt;

		protected UnityEngine.UI.Image mProgressIcon3Img;

		protected UnityEngine.UI.Text mProgressLabel4Txt;

		protected UnityEngine.UI.Image mProgressIcon4Img;

		protected UnityEngine.UI.Text mDescTxt;

		protected UnityEngine.RectTransform mRewardBoxContainer;


		#endregion
		#region == Setup

		internal override GameObject GetViewPrefab()
		{
			return AllPrefabs.inst.getAsset<GameObject>("UIMissionHelpPanel");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			base.OnCreated();

			Transform tsf_ = base.transform;
			// At the ViewMgr root every lookup is skipped, and all fields stay null.
			if (tsf_ == ViewMgr.root.transform)
				return;
	
					mBgImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"bgImg");
				mImage = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"Image");
				mImage__1_ = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"Image (1)");
								mInfoTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"infoTxt");
		// Long placeholder text. Real content must be set after OnCreated, or this text replaces
		// it.
		mInfoTxt.text = "description blabla..description blabla..description blabla..description blabla..description blabla..description blabla..description blabla..";
		
								mInfoTitle = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"infoTitle");
		mInfoTitle.text = "Progress";
		
								mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"closeBtn");
EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
								mProgressBar = BaseTools.FindProperty<UnityEngine.UI.Slider>(tsf_,"progressContainer/progressBar");
// The progress slider is registered for clicks like a button, so OnButtonClick also receives
// clicks on the bar.
EventTriggerListener.Get(mProgressBar.gameObject).onClick = OnButtonClick;
								mProgressLabel0Txt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"progressContainer/progressLabel0Txt");
		// Stage labels get fixed names here, from "Start" through "Master". All of them live under
		// "progressContainer".
		mProgressLabel0Txt.text = "Start";
		
							mProgressIcon2Img = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"progressContainer/progressIcon2Img");
		
								mProgressLabel2Txt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"progressContainer/progressLabel2Txt");
		mProgressLabel2Txt.text = "Beginner";
		
								mProgressLabel3Txt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"progressContainer/progressLabel3Txt");
		mProgressLabel3Txt.text = "Intermediate";
		
							mProgressIcon3Img = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"progressContainer/progressIcon3Img");
		
								mProgressLabel4Txt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"progressContainer/progressLabel4Txt");
		mProgressLabel4Txt.text = "Master";
		
							mProgressIcon4Img = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"progressContainer/progressIcon4Img");
		
								mDescTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"descTxt");
		mDescTxt.text = "You can receive your extra reward in the inbox.";
		
						// The reward box container is only looked up. Its children are not touched
						// here.
						mRewardBoxContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"rewardBoxContainer");
				}
		#endregion
	}

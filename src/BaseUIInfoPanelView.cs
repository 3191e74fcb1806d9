/*
 * Binds the info dialog prefab. OnCreated looks up the background, title, info text, input field
 * and three buttons by path, then routes all three buttons to the one OnButtonClick handler. Any
 * per-button behaviour depends on that handler telling them apart.
 */
using UnityEngine;
using UnityEngine.UI;

	public class BaseUIInfoPanelView : ViewBase {

		#region == protected property should not be edit


		protected UnityEngine.UI.Image mBgImg;

		protected UnityEngine.UI.Text mTitleTxt;

		protected UnityEngine.UI.Text mInfoTxt;

		protected GameButton mCancelBtn;

		protected GameButton mConfirmBtn;

		protected UnityEngine.UI.Button mCloseBtn;

		protected UnityEngine.UI.InputField mInputField;


		#endregion
		#region == Setup

		internal override GameObject GetViewPrefab()
		{
			return AllPrefabs.inst.getAsset<GameObject>("UIInfoPanel");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			base.OnCreated();

			Transform tsf_ = base.transform;
			// At the ViewMgr root nothing is looked up, and every field stays null.
			if (tsf_ == ViewMgr.root.transform)
				return;
	
					mBgImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"bgImg");
		
								mTitleTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"titleTxt");
		mTitleTxt.text = "Title";
		
								mInfoTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"infoTxt");
		mInfoTxt.text = "description blabla..";
		
										// Cancel and confirm are GameButton components under
										// "container", while close is a plain UI Button at the top
										// level.
										mCancelBtn = BaseTools.FindProperty<GameButton>(tsf_,"container/cancelBtn");
EventTriggerListener.Get(mCancelBtn.gameObject).onClick = OnButtonClick;
								mConfirmBtn = BaseTools.FindProperty<GameButton>(tsf_,"container/confirmBtn");
EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
								mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"closeBtn");
EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
								mInputField = BaseTools.FindProperty<UnityEngine.UI.InputField>(tsf_,"InputField");
				}
		#endregion
	}

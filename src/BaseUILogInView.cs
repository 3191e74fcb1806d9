/*
 * Binds the log-in prefab. After base setup and the root check, OnCreated looks up the background,
 * content panel, two section titles and hint text, and sets their starting text. It routes the
 * confirm button, three platform buttons and cancel button to the shared OnButtonClick handler.
 */
using UnityEngine;
using UnityEngine.UI;

	public class BaseUILogInView : ViewBase {

		#region == protected property should not be edit


		protected UnityEngine.UI.Image mBg;

		protected UnityEngine.RectTransform mContent;

		protected UnityEngine.UI.Text mTitleLeft;

		protected UnityEngine.UI.Button mBtnConfirm;

		protected UnityEngine.UI.Text mTitleRight;

		protected UnityEngine.UI.Button mBtnFacebook;

		protected UnityEngine.UI.Button mBtnGoogle;

		protected UnityEngine.UI.Button mBtnGamecenter;

		protected UnityEngine.UI.Text mTxtHint;

		protected UnityEngine.UI.Button mBtnCancel;


		#endregion
		#region == Setup

		internal override GameObject GetViewPrefab()
		{
			// Resolves the prefab under the key "UILogIn" in AllPrefabs.
			return AllPrefabs.inst.getAsset<GameObject>("UILogIn");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			base.OnCreated();

			Transform tsf_ = base.transform;
			if (tsf_ == ViewMgr.root.transform)
				return;
	
										mBg = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"bg");
				// Everything except the hint and the cancel button lives under "bg/content". Those
				// two sit directly under "bg".
				mContent = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"bg/content");
								mTitleLeft = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"bg/content/titleLeft");
		mTitleLeft.text = "New Contract";
		
								mBtnConfirm = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"bg/content/btnConfirm");
EventTriggerListener.Get(mBtnConfirm.gameObject).onClick = OnButtonClick;
								mTitleRight = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"bg/content/titleRight");
		mTitleRight.text = "Previous Contract";
		
								// The Facebook, Google and Game Center buttons share OnButtonClick
								// with confirm and cancel, so that handler must tell all five
								// buttons apart.
								mBtnFacebook = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"bg/content/btnFacebook");
EventTriggerListener.Get(mBtnFacebook.gameObject).onClick = OnButtonClick;
								mBtnGoogle = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"bg/content/btnGoogle");
EventTriggerListener.Get(mBtnGoogle.gameObject).onClick = OnButtonClick;
								mBtnGamecenter = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"bg/content/btnGamecenter");
EventTriggerListener.Get(mBtnGamecenter.gameObject).onClick = OnButtonClick;
								mTxtHint = BaseTools.FindProperty<UnityEngine.UI.Text>(tsf_,"bg/txtHint");
		// The hint starts as placeholder text. Anything that sets it must run after OnCreated.
		mTxtHint.text = "New Text";
		
								mBtnCancel = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"bg/btnCancel");
EventTriggerListener.Get(mBtnCancel.gameObject).onClick = OnButtonClick;
				}
		#endregion
	}

/*
 * Binds the mailbox prefab, which is split under "contents" into a left side holding an image and
 * a right side holding a tab container, a mail scroll view and a collect-all button. OnCreated
 * looks these up by path and hooks only the collect-all button to OnButtonClick. No text is
 * written.
 */
using UnityEngine;
using UnityEngine.UI;

	public class BaseUIMailBoxView : ViewBase {

		#region == protected property should not be edit


		protected UnityEngine.RectTransform mContents;

		protected UnityEngine.RectTransform mLeftContainer;

		protected UnityEngine.UI.Image mNpcImg;

		protected UnityEngine.RectTransform mRightContainer;

		protected UnityEngine.RectTransform mTabContainer;

		protected ScrollView mMailsScroll;

		protected UnityEngine.RectTransform mContainer;

		protected UnityEngine.UI.Button mCollectAllBtn;


		#endregion
		#region == Setup

		internal override GameObject GetViewPrefab()
		{
			return AllPrefabs.inst.getAsset<GameObject>("UIMailBox");
		} 

		// init ui AccessTools
		protected override void OnCreated()
		{
			base.OnCreated();

			Transform tsf_ = base.transform;
			// At the ViewMgr root nothing is looked up, and every field stays null.
			if (tsf_ == ViewMgr.root.transform)
				return;
	
										mContents = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents");
				mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/leftContainer");
				mNpcImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tsf_,"contents/leftContainer/npcImg");
				mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/rightContainer");
				// The tab container is looked up but gets no handler here.
				mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/rightContainer/tabContainer");
								mMailsScroll = BaseTools.FindProperty<ScrollView>(tsf_,"contents/rightContainer/mailsScroll");
												// mContainer is the "container" child of the mail
												// scroll view, looked up separately by its full path
												// rather than through mMailsScroll.
												mContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tsf_,"contents/rightContainer/mailsScroll/container");
								mCollectAllBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tsf_,"contents/rightContainer/collectAllBtn");
EventTriggerListener.Get(mCollectAllBtn.gameObject).onClick = OnButtonClick;
								}
		#endregion
	}

/*
 * Binds the mission reward panel prefab's widgets to protected fields for subclasses, finding each
 * one by name directly under this view's transform after the base setup. Labels get placeholder
 * text, and only the close button is given a click handler.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class BaseUIMissionRewardPanelView : ViewBase 
{   			
	protected UnityEngine.UI.Image mBgImg;
	protected UnityEngine.UI.Image mImage;
	protected UnityEngine.UI.Image mRewardImg;
	protected UnityEngine.UI.Text mInfoTxt;
	protected UnityEngine.UI.Text mInfoTitle;
	protected UnityEngine.UI.Button mCloseBtn;
	protected UnityEngine.UI.Image mGlow;
	protected UnityEngine.UI.Text mBoxLabel;
	protected UnityEngine.UI.Image mRewardIconImg;
	protected UnityEngine.RectTransform mRewardBoxContainer;

	internal override GameObject GetViewPrefab () {
		return AllPrefabs.inst.getAsset<GameObject>("UIMissionRewardPanel");
	}

	// Use this for initialization
	protected override void OnCreated () {
		base.OnCreated ();

		Transform tr = transform;

		// On the view manager's root transform no lookups happen, so every field stays null.
		if (tr == ViewMgr.root.transform) {
			return;
		}

		mBgImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "bgImg");
		mImage = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "Image");
		mRewardImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "rewardImg");
		mInfoTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "infoTxt");
		// The placeholder text shows until other code replaces it.
		mInfoTxt.text = "description blabla..description blabla..";
		mInfoTitle = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "infoTitle");
		mInfoTitle.text = "Progress";
		mCloseBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(tr, "closeBtn");
		// Only closeBtn is hooked to OnButtonClick; images such as glow and rewardIconImg are
		// fetched but not made clickable.
		EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
		mGlow = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "glow");
		mBoxLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "boxLabel");
		mBoxLabel.text = "text";
		mRewardIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "rewardIconImg");
		mRewardBoxContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "rewardBoxContainer");
	}


}

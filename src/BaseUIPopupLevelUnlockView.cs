/*
 * Base view for the UIPopupLevelUnlock prefab. OnCreated caches two info texts, a close button,
 * and a Profile group with a thumbnail, level text, name text, and an XP slider with its label. It
 * writes sample values into each text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIPopupLevelUnlockView : ViewBase 
{
	protected Text mTxtInfo;
	protected Text mTxtInfo2;
	protected Button mCloseBtn;
	protected Image mThumbImg;
	protected Text mLevelTxt;
	protected Text mNameTxt;
	protected Slider mXpBar;
	protected Text mXpTxt;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIPopupLevelUnlock");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		if(root == ViewMgr.root.transform)
			return;
		mTxtInfo = BaseTools.FindProperty<Text>(root, "txtInfo");
		mTxtInfo.text = "New T";
		mTxtInfo2 = BaseTools.FindProperty<Text>(root, "txtInfo2");
		mTxtInfo2.text = "New T";
		mCloseBtn = BaseTools.FindProperty<Button>(root, "closeBtn");
		EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
		mThumbImg = BaseTools.FindProperty<Image>(root, "Profile/Avatar/thumbImg");
		mLevelTxt = BaseTools.FindProperty<Text>(root, "Profile/Level/levelTxt");
		mLevelTxt.text = "Lv.88";
		mNameTxt = BaseTools.FindProperty<Text>(root, "Profile/nameTxt");
		mNameTxt.text = "Player Name";
		mXpBar = BaseTools.FindProperty<Slider>(root, "Profile/xpBar");
		// The XP slider also gets a click listener pointing at OnButtonClick, so presses on it
		// reach the same handler as the close button.
		EventTriggerListener.Get(mXpBar.gameObject).onClick = OnButtonClick;
		mXpTxt = BaseTools.FindProperty<Text>(root, "Profile/xpBar/xpTxt");
		mXpTxt.text = "86/100";
	}

}

/*
 * Binds the UINormalPreBattle prefab to typed fields. GetViewPrefab names the asset. OnCreated,
 * after the base class runs and the root check passes, resolves each child of
 * contents/leftContainer and contents/rightContainer by path, writes placeholder text and routes
 * four buttons (spirit, order, battle, leader) to the inherited OnButtonClick. The battle button's
 * caption, number and cost icon are found as its own children, so they move with that button in
 * the prefab.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUINormalPreBattleView : ViewBase
{
	protected UnityEngine.RectTransform mLeftContainer;
	protected UnityEngine.UI.Text mSelectedTxt;
	protected UnityEngine.RectTransform mMonsterContainer1;
	protected UnityEngine.RectTransform mMonsterContainer2;
	protected UnityEngine.RectTransform mMonsterContainer3;
	protected UnityEngine.UI.Image mSpiritContainer;
	protected UnityEngine.UI.Image mSpiritIcon;
	protected UnityEngine.UI.Button mSpiritBtn;
	protected UnityEngine.UI.Image mAddSpiritImg;
	protected UnityEngine.RectTransform mRightContainer;
	protected UnityEngine.UI.Text mMonsterLabel;
	protected UnityEngine.UI.ScrollRect mMask;
	protected UnityEngine.RectTransform mContainer;
	protected ComPopupList mTypeFilter;
	protected ComPopupList mOrderList;
	protected UnityEngine.UI.Button mOrderBtn;
	protected UnityEngine.UI.Button mBattleBtn;
	protected UnityEngine.UI.Text mLabelTxt;
	protected UnityEngine.UI.Text mNumberTxt;
	protected UnityEngine.UI.Image mCostIconImg;
	protected UnityEngine.UI.Button mLeaderBtn;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalPreBattle");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var transform0 = transform;
		// On the view manager's root transform, the method returns early, leaving every field null
		// and every button unwired.
		if (transform0 == ViewMgr.root.transform) { return; }
		mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftContainer");
		mSelectedTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/leftContainer/selectedTxt");
		// The selected-text label starts with fixed placeholder text on every creation.
		mSelectedTxt.text = "New Text";
		mMonsterContainer1 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftContainer/monsterContainer1");
		mMonsterContainer2 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftContainer/monsterContainer2");
		mMonsterContainer3 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftContainer/monsterContainer3");
		mSpiritContainer = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftContainer/spiritContainer");
		// The spirit icon is reached through an iconContainer node that has no field of its own,
		// so that node's name must stay as written here.
		mSpiritIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftContainer/spiritContainer/iconContainer/spiritIcon");
		mSpiritBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/leftContainer/spiritBtn");
		// Assigning with = replaces any earlier onClick on this listener instead of adding to it.
		EventTriggerListener.Get(mSpiritBtn.gameObject).onClick = OnButtonClick;
		mAddSpiritImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/leftContainer/spiritBtn/addSpiritImg");
		mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer");
		mMonsterLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightContainer/monsterLabel");
		mMonsterLabel.text = "New Text";
		mMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "contents/rightContainer/mask");
		mContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightContainer/mask/container");
		mTypeFilter = BaseTools.FindProperty<ComPopupList>(transform0, "contents/rightContainer/typeFilter");
		// The two popup lists are fetched as ComPopupList components and get no click listener,
		// while orderBtn next to them does.
		mOrderList = BaseTools.FindProperty<ComPopupList>(transform0, "contents/rightContainer/orderList");
		mOrderBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/rightContainer/orderBtn");
		EventTriggerListener.Get(mOrderBtn.gameObject).onClick = OnButtonClick;
		mBattleBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/rightContainer/battleBtn");
		EventTriggerListener.Get(mBattleBtn.gameObject).onClick = OnButtonClick;
		// labelTxt, numberTxt and costIconImg are looked up through battleBtn's path, so renaming
		// or moving that button breaks these three lookups.
		mLabelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightContainer/battleBtn/labelTxt");
		mLabelTxt.text = "Battle";
		mNumberTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightContainer/battleBtn/numberTxt");
		// The number label starts as the literal 88; nothing here derives it from data.
		mNumberTxt.text = "88";
		mCostIconImg = BaseTools.FindProperty<UnityEngine.UI.Image>(transform0, "contents/rightContainer/battleBtn/costIconImg");
		mLeaderBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/rightContainer/leaderBtn");
		// The leader button is the fourth control sharing OnButtonClick, so that handler must tell
		// the four sources apart.
		EventTriggerListener.Get(mLeaderBtn.gameObject).onClick = OnButtonClick;
	}

	
}

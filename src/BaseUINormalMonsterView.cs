/*
 * Binds the UINormalMonster prefab to typed fields in the same pattern as the other base views.
 * GetViewPrefab names the asset, and OnCreated resolves each child path under the view's
 * transform, seeds the label text and hooks the three buttons to the inherited OnButtonClick. Here
 * leftBg and rightBg are taken as plain RectTransforms, and the right panel has its own scrolling
 * mask and container.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUINormalMonsterView : ViewBase
{
	protected UnityEngine.RectTransform mLeftBg;
	protected UnityEngine.UI.Button mBtnEditTeam;
	protected UnityEngine.UI.ScrollRect mMask;
	protected UnityEngine.RectTransform mTeamContainer;
	protected UnityEngine.RectTransform mMonsterContainer3;
	protected UnityEngine.RectTransform mMonsterContainer2;
	protected UnityEngine.RectTransform mMonsterContainer1;
	protected UnityEngine.RectTransform mTeamTabContainer;
	protected UnityEngine.RectTransform mRightBg;
	protected UnityEngine.UI.Text mMonsterLabel;
	protected UnityEngine.UI.ScrollRect mMask1;
	protected UnityEngine.RectTransform mContainer;
	protected UnityEngine.UI.Text mCountTxt;
	protected GameButton mAddBtn;
	protected ComPopupList mOrderList;
	protected UnityEngine.UI.Button mOrderBtn;
	protected ComPopupList mTypeFilter;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UINormalMonster");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var transform0 = transform;
		// Returning on the root transform leaves every field null and no button wired, so code
		// that reads these fields must allow for that case.
		if (transform0 == ViewMgr.root.transform) { return; }
		mLeftBg = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg");
		mBtnEditTeam = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/leftBg/btnEditTeam");
		// Assigning onClick with = replaces any handler already on the listener for this button.
		EventTriggerListener.Get(mBtnEditTeam.gameObject).onClick = OnButtonClick;
		mMask = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "contents/leftBg/mask");
		mTeamContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer");
		mMonsterContainer3 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer/monsterContainer3");
		mMonsterContainer2 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer/monsterContainer2");
		mMonsterContainer1 = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/mask/teamContainer/monsterContainer1");
		mTeamTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/leftBg/teamTabContainer");
		mRightBg = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightBg");
		mMonsterLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightBg/monsterLabel");
		mMonsterLabel.text = "New Text";
		// Two different nodes are both named mask, one under leftBg and one under rightBg, hence
		// the separate mMask1 field. The full path, not the node name, decides which one is found.
		mMask1 = BaseTools.FindProperty<UnityEngine.UI.ScrollRect>(transform0, "contents/rightBg/mask");
		mContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(transform0, "contents/rightBg/mask/container");
		mCountTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(transform0, "contents/rightBg/countTxt");
		// The count label gets a literal starting value and keeps it until other code writes to
		// it.
		mCountTxt.text = "20/30";
		mAddBtn = BaseTools.FindProperty<GameButton>(transform0, "contents/rightBg/addBtn");
		EventTriggerListener.Get(mAddBtn.gameObject).onClick = OnButtonClick;
		// orderList and typeFilter are fetched as ComPopupList components and get no click
		// listener here, unlike orderBtn beside them.
		mOrderList = BaseTools.FindProperty<ComPopupList>(transform0, "contents/rightBg/orderList");
		mOrderBtn = BaseTools.FindProperty<UnityEngine.UI.Button>(transform0, "contents/rightBg/orderBtn");
		EventTriggerListener.Get(mOrderBtn.gameObject).onClick = OnButtonClick;
		mTypeFilter = BaseTools.FindProperty<ComPopupList>(transform0, "contents/rightBg/typeFilter");
	}

	
}

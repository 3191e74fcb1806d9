/*
 * Binds the monster detail screen's widgets to protected fields. The left side holds a model
 * display, icons, labels, level progress, six property slots, a jewel info panel and five jewel
 * slots. The right side holds a tab area, a content area and action buttons. After the base setup,
 * OnCreated resolves each widget by its path under "contents", writes placeholder text into the
 * labels and wires only the progress slider to OnButtonClick. The ComGameButton fields are located
 * but get no handler here, and nothing is bound when the view sits on the view manager's root
 * transform.
 */
using UnityEngine;
using UnityEngine.UI;
public class BaseUIMonsterDetailView : ViewBase 
{   			
	protected UnityEngine.RectTransform mLeftContainer;
	/// <summary>
	/// A RawImage shows a Texture rather than a Sprite, so whatever appears here has to be assigned
	/// as a texture.
	/// </summary>
	protected UnityEngine.UI.RawImage mPrefabContainer;
	protected UnityEngine.RectTransform mStarContainer;
	protected UnityEngine.RectTransform mSkillContainer;
	protected UnityEngine.UI.Image mTypeIcon;
	protected UnityEngine.UI.Image mPositionIcon;
	protected UnityEngine.UI.Text mTypeLabel;
	protected UnityEngine.UI.Text mPositionLabel;
	protected UnityEngine.UI.Text mNameLabel;
	protected UnityEngine.UI.Text mTierLabel;
	protected UnityEngine.RectTransform mBaseInfoContainer;
	protected UnityEngine.UI.Text mLevelTxt1;
	protected UnityEngine.UI.Text mLevelTxt;
	protected UnityEngine.UI.Slider mComProgressBar;
	protected UnityEngine.UI.Text mProgressTxt;
	/// <summary>
	/// Six property slots, numbered 1 to 6, each an Image found under baseInfoContainer/property.
	/// </summary>
	protected UnityEngine.UI.Image mPropertyContainer1;
	protected UnityEngine.UI.Image mPropertyContainer2;
	protected UnityEngine.UI.Image mPropertyContainer3;
	protected UnityEngine.UI.Image mPropertyContainer4;
	protected UnityEngine.UI.Image mPropertyContainer5;
	protected UnityEngine.UI.Image mPropertyContainer6;
	protected UnityEngine.UI.Text mPowerLabel;
	protected UnityEngine.UI.Image mPowerIcon;
	protected UnityEngine.UI.Image mJewelInfoContainer;
	protected UnityEngine.UI.Text mSelectedNameTxt;
	protected ComGameButton mPowerUpBtn;
	protected ComGameButton mUnequipBtn;
	protected UnityEngine.UI.Image mCostIcon;
	protected UnityEngine.UI.Text mCostTxt;
	protected UnityEngine.RectTransform mSelectedJewel;
	protected UnityEngine.UI.Text mEffectTxt1;
	protected UnityEngine.UI.Text mEffectTxt2;
	protected UnityEngine.UI.Text mEffectTxt3;
	protected UnityEngine.UI.Text mEmptyLabel;
	/// <summary>
	/// Five jewel slots, which sit directly under leftContainer rather than inside
	/// jewelInfoContainer.
	/// </summary>
	protected UnityEngine.RectTransform mJewelContainer1;
	protected UnityEngine.RectTransform mJewelContainer2;
	protected UnityEngine.RectTransform mJewelContainer3;
	protected UnityEngine.RectTransform mJewelContainer4;
	protected UnityEngine.RectTransform mJewelContainer5;
	protected UnityEngine.RectTransform mRightContainer;
	protected UnityEngine.RectTransform mTabContainer;
	protected UnityEngine.RectTransform mContentContainer;
	protected ComGameButton mBtnFeed;
	protected ComGameButton mBtnFuse;
	protected ComGameButton mBtnRankUp;
	protected ComGameButton mBtnPowerup;
	protected ComGameButton mEquipBtn;
	protected ComGameButton mUnlockBtn;

	/// <summary>
	/// Returns the prefab stored as "UIMonsterDetail"; every path in OnCreated has to exist in its
	/// hierarchy.
	/// </summary>
	internal override GameObject GetViewPrefab () {
		return AllPrefabs.inst.getAsset<GameObject>("UIMonsterDetail");
	}

	// Use this for initialization
	protected override void OnCreated () {
		// The base setup runs first, and the lookups below read from the transform only after it.
		base.OnCreated ();

		Transform tr = transform;

		// On the view manager's root transform the method returns before any lookup and leaves all
		// fields null, so code that touches them has to run only on non-root instances.
		if (tr == ViewMgr.root.transform) {
			return;
		}

		mLeftContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer");
		mPrefabContainer = BaseTools.FindProperty<UnityEngine.UI.RawImage>(tr, "contents/leftContainer/prefabContainer");
		mStarContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/starContainer");
		mSkillContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/skillContainer");
		mTypeIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/typeIcon");
		mPositionIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/positionIcon");
		mTypeLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/typeLabel");
		// All four of these labels start with the same "Monster Name" placeholder, so the type,
		// position and tier labels show it too until other code sets them.
		mTypeLabel.text = "Monster Name";
		mPositionLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/positionLabel");
		mPositionLabel.text = "Monster Name";
		mNameLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/nameLabel");
		mNameLabel.text = "Monster Name";
		mTierLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/tierLabel");
		mTierLabel.text = "Monster Name";
		mBaseInfoContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/baseInfoContainer");
		mLevelTxt1 = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/baseInfoContainer/levelTxt1");
		// The level display is split across two Text components, "Lv.23" in levelTxt and "/30" in
		// levelTxt1 here, so its two parts are written separately.
		mLevelTxt1.text = "/30";
		mLevelTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/baseInfoContainer/levelTxt");
		mLevelTxt.text = "Lv.23";
		mComProgressBar = BaseTools.FindProperty<UnityEngine.UI.Slider>(tr, "contents/leftContainer/baseInfoContainer/ComProgressBar");
		// The slider gets a click listener through EventTriggerListener, so clicks on the bar
		// reach the same OnButtonClick used elsewhere; assigning with = replaces any earlier
		// handler on that listener.
		EventTriggerListener.Get(mComProgressBar.gameObject).onClick = OnButtonClick;
		mProgressTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/baseInfoContainer/progressTxt");
		// The "1000/2000" placeholder sits next to the slider above, but nothing here sets the
		// slider's value to match it.
		mProgressTxt.text = "1000/2000";
		// These paths pass through a "property" node that has no field of its own; renaming it in
		// the prefab breaks all six lookups.
		mPropertyContainer1 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/baseInfoContainer/property/propertyContainer1");
		mPropertyContainer2 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/baseInfoContainer/property/propertyContainer2");
		mPropertyContainer3 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/baseInfoContainer/property/propertyContainer3");
		mPropertyContainer4 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/baseInfoContainer/property/propertyContainer4");
		mPropertyContainer5 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/baseInfoContainer/property/propertyContainer5");
		mPropertyContainer6 = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/baseInfoContainer/property/propertyContainer6");
		mPowerLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/baseInfoContainer/powerLabel");
		mPowerLabel.text = "power";
		mPowerIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/baseInfoContainer/powerIcon");
		mJewelInfoContainer = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/jewelInfoContainer");
		mSelectedNameTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/jewelInfoContainer/selectedNameTxt");
		mSelectedNameTxt.text = "New Text";
		// powerUpBtn and unequipBtn are ComGameButton components inside jewelInfoContainer; unlike
		// the slider, they get no onClick wiring in this method.
		mPowerUpBtn = BaseTools.FindProperty<ComGameButton>(tr, "contents/leftContainer/jewelInfoContainer/powerUpBtn");
		mUnequipBtn = BaseTools.FindProperty<ComGameButton>(tr, "contents/leftContainer/jewelInfoContainer/unequipBtn");
		mCostIcon = BaseTools.FindProperty<UnityEngine.UI.Image>(tr, "contents/leftContainer/jewelInfoContainer/costIcon");
		mCostTxt = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/jewelInfoContainer/costTxt");
		mCostTxt.text = "2";
		mSelectedJewel = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/jewelInfoContainer/selectedJewel");
		// The three effect texts sit under a child node literally named "GameObject", which has no
		// field here, so that name must stay as it is in the prefab for these paths to resolve.
		mEffectTxt1 = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/jewelInfoContainer/GameObject/effectTxt1");
		mEffectTxt1.text = "New Text";
		mEffectTxt2 = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/jewelInfoContainer/GameObject/effectTxt2");
		mEffectTxt2.text = "New Text";
		mEffectTxt3 = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/jewelInfoContainer/GameObject/effectTxt3");
		mEffectTxt3.text = "New Text";
		mEmptyLabel = BaseTools.FindProperty<UnityEngine.UI.Text>(tr, "contents/leftContainer/jewelInfoContainer/emptyLabel");
		mEmptyLabel.text = "New Text";
		mJewelContainer1 = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/jewelContainer1");
		mJewelContainer2 = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/jewelContainer2");
		mJewelContainer3 = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/jewelContainer3");
		mJewelContainer4 = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/jewelContainer4");
		mJewelContainer5 = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/leftContainer/jewelContainer5");
		// On the right side, the tab and content containers are bare RectTransforms, followed by
		// six ComGameButton actions looked up directly under rightContainer, none of which gets a
		// click handler in this method.
		mRightContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/rightContainer");
		mTabContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/rightContainer/tabContainer");
		mContentContainer = BaseTools.FindProperty<UnityEngine.RectTransform>(tr, "contents/rightContainer/contentContainer");
		mBtnFeed = BaseTools.FindProperty<ComGameButton>(tr, "contents/rightContainer/btnFeed");
		mBtnFuse = BaseTools.FindProperty<ComGameButton>(tr, "contents/rightContainer/btnFuse");
		mBtnRankUp = BaseTools.FindProperty<ComGameButton>(tr, "contents/rightContainer/btnRankUp");
		mBtnPowerup = BaseTools.FindProperty<ComGameButton>(tr, "contents/rightContainer/btnPowerup");
		mEquipBtn = BaseTools.FindProperty<ComGameButton>(tr, "contents/rightContainer/equipBtn");
		mUnlockBtn = BaseTools.FindProperty<ComGameButton>(tr, "contents/rightContainer/unlockBtn");
	}


}

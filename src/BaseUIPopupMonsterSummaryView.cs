/*
 * Base view for the UIPopupMonsterSummary prefab, split under contents into a left and a right
 * container. The left side holds a RawImage prefab container, a star container, and position,
 * power, name and type icons and labels. The right side holds a close button, a simulator group
 * with level and power labels, values and minus/add buttons, six property images, a skill
 * container and a help button. Every button's clicks go to the inherited OnButtonClick, and the
 * texts start with placeholder strings. All lookups are skipped when this transform is ViewMgr's
 * root.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIPopupMonsterSummaryView : ViewBase 
{
	protected RectTransform mLeftContainer;
	/// <summary>
	/// Typed as RawImage, so this element displays a Texture rather than a Sprite.
	/// </summary>
	protected RawImage mPrefabContainer;
	protected RectTransform mStarContainer;
	protected Image mPositionIcon;
	protected Text mPositionLabel;
	protected Image mPowerIcon;
	protected Text mNameLabel;
	protected Image mTypeIcon;
	protected Text mTypeLabel;
	protected RectTransform mRightContainer;
	protected Image mBgImg;
	protected Button mCloseBtn;
	protected Text mLvLabel;
	protected Text mPowerLabel;
	protected Button mLevelMinus;
	protected Button mLvAdd;
	protected Text mLvTxt;
	protected Text mPowerTxt;
	protected Image mOptionPowerIcon;
	protected Button mPowerAdd;
	protected Button mPowerMinus;
	/// <summary>
	/// The six property images are declared out of numeric order. Each one is read from the
	/// propertyContainerN child whose number it carries.
	/// </summary>
	protected Image mPropertyContainer4;
	protected Image mPropertyContainer5;
	protected Image mPropertyContainer2;
	protected Image mPropertyContainer1;
	protected Image mPropertyContainer3;
	protected Image mPropertyContainer6;
	protected RectTransform mSkillContainer;
	protected ComGameButton mHelpBtn;

	internal override GameObject GetViewPrefab()
	{
		return AllPrefabs.inst.getAsset<GameObject>("UIPopupMonsterSummary");
	}

	protected override void OnCreated()
	{
		base.OnCreated();
		var root = this.transform;
		// Returning here leaves every field below null for the root view, so later code must not
		// assume they are set.
		if(root == ViewMgr.root.transform)
			return;
		mLeftContainer = BaseTools.FindProperty<RectTransform>(root, "contents/leftContainer");
		mPrefabContainer = BaseTools.FindProperty<RawImage>(root, "contents/leftContainer/prefabContainer");
		mStarContainer = BaseTools.FindProperty<RectTransform>(root, "contents/leftContainer/starContainer");
		mPositionIcon = BaseTools.FindProperty<Image>(root, "contents/leftContainer/positionIcon");
		mPositionLabel = BaseTools.FindProperty<Text>(root, "contents/leftContainer/positionLabel");
		// The position, name and type labels all start with the same placeholder text.
		mPositionLabel.text = "Monster Name";
		mPowerIcon = BaseTools.FindProperty<Image>(root, "contents/leftContainer/powerIcon");
		mNameLabel = BaseTools.FindProperty<Text>(root, "contents/leftContainer/nameLabel");
		mNameLabel.text = "Monster Name";
		mTypeIcon = BaseTools.FindProperty<Image>(root, "contents/leftContainer/typeIcon");
		mTypeLabel = BaseTools.FindProperty<Text>(root, "contents/leftContainer/typeLabel");
		mTypeLabel.text = "Monster Name";
		mRightContainer = BaseTools.FindProperty<RectTransform>(root, "contents/rightContainer");
		mBgImg = BaseTools.FindProperty<Image>(root, "contents/rightContainer/bgImg");
		mCloseBtn = BaseTools.FindProperty<Button>(root, "contents/rightContainer/closeBtn");
		EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
		mLvLabel = BaseTools.FindProperty<Text>(root, "contents/rightContainer/simulatorContainer/lvLabel");
		mLvLabel.text = "New Text";
		mPowerLabel = BaseTools.FindProperty<Text>(root, "contents/rightContainer/simulatorContainer/powerLabel");
		mPowerLabel.text = "Power up";
		// Level and power each have a minus and an add button inside simulatorContainer. All four
		// share OnButtonClick, so any difference in what they do is decided there.
		mLevelMinus = BaseTools.FindProperty<Button>(root, "contents/rightContainer/simulatorContainer/levelMinus");
		EventTriggerListener.Get(mLevelMinus.gameObject).onClick = OnButtonClick;
		mLvAdd = BaseTools.FindProperty<Button>(root, "contents/rightContainer/simulatorContainer/lvAdd");
		EventTriggerListener.Get(mLvAdd.gameObject).onClick = OnButtonClick;
		mLvTxt = BaseTools.FindProperty<Text>(root, "contents/rightContainer/simulatorContainer/lvTxt");
		// Both simulator values start as the text "0". Nothing in this method parses them or
		// limits their range.
		mLvTxt.text = "0";
		mPowerTxt = BaseTools.FindProperty<Text>(root, "contents/rightContainer/simulatorContainer/powerTxt");
		mPowerTxt.text = "0";
		mOptionPowerIcon = BaseTools.FindProperty<Image>(root, "contents/rightContainer/simulatorContainer/optionPowerIcon");
		mPowerAdd = BaseTools.FindProperty<Button>(root, "contents/rightContainer/simulatorContainer/powerAdd");
		EventTriggerListener.Get(mPowerAdd.gameObject).onClick = OnButtonClick;
		mPowerMinus = BaseTools.FindProperty<Button>(root, "contents/rightContainer/simulatorContainer/powerMinus");
		EventTriggerListener.Get(mPowerMinus.gameObject).onClick = OnButtonClick;
		mPropertyContainer4 = BaseTools.FindProperty<Image>(root, "contents/rightContainer/propertyContainer/propertyContainer4");
		mPropertyContainer5 = BaseTools.FindProperty<Image>(root, "contents/rightContainer/propertyContainer/propertyContainer5");
		mPropertyContainer2 = BaseTools.FindProperty<Image>(root, "contents/rightContainer/propertyContainer/propertyContainer2");
		mPropertyContainer1 = BaseTools.FindProperty<Image>(root, "contents/rightContainer/propertyContainer/propertyContainer1");
		mPropertyContainer3 = BaseTools.FindProperty<Image>(root, "contents/rightContainer/propertyContainer/propertyContainer3");
		mPropertyContainer6 = BaseTools.FindProperty<Image>(root, "contents/rightContainer/propertyContainer/propertyContainer6");
		mSkillContainer = BaseTools.FindProperty<RectTransform>(root, "contents/rightContainer/skillContainer");
		mHelpBtn = BaseTools.FindProperty<ComGameButton>(root, "contents/rightContainer/helpBtn");
		// Unlike the other buttons, this listener is attached to the GameObject of the
		// ComGameButton's button member, not to the ComGameButton's own GameObject.
		EventTriggerListener.Get(mHelpBtn.button.gameObject).onClick = OnButtonClick;
	}

}

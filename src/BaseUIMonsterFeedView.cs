/*
 * Binds the monster feed screen: it names the UIMonsterFeed prefab and, on creation, finds every
 * widget by its path under 'contents', filling the protected fields that subclasses work with. The
 * progress bar is the only control given a click listener here, routed to the inherited
 * OnButtonClick; the help button is only stored. Text fields receive fixed starting strings. If
 * the view is the view manager's root, OnCreated returns before any lookup and all fields stay
 * null.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;

public class BaseUIMonsterFeedView : ViewBase
{
    protected RectTransform mLeftContainer;
    protected RawImage mPrefabContainer;
    protected RectTransform mStarContainer;
    /// <summary>
    /// The level reading is split over three texts, which hold 'Lv.', '6' and '/30' after
    /// OnCreated, so a change to either number has to be written to its own Text.
    /// </summary>
    protected Text mLevelTxt;
    protected Text mLevelTxt1;
    protected Text mLevelTxt2;
    protected Slider mComProgressBar;
    protected Text mProgressTxt;
    protected RectTransform mEffectContainer;
    protected RectTransform mLevelupContainer;
    protected RectTransform mFoodContainer;
    protected Text mTypeLabel;
    protected Image mTypeIcon;
    protected Image mPositionIcon;
    protected Text mPositionLabel;
    protected Image mPowerIcon;
    protected Text mNameLabel;
    protected Text mTierLabel;
    protected RectTransform mRightContainer;
    protected ComGameButton mBtnHelp;
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIMonsterFeed");
    }
    protected override void OnCreated()
    {
        // Runs base setup before the lookups below.
        base.OnCreated();
        Transform t = transform;
        // Early exit when attached to the root transform; no field is assigned on this path.
        if (t == ViewMgr.root.transform)
        {
            return;
        }
        
        mLeftContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer");
        mPrefabContainer = BaseTools.FindProperty<RawImage>(t, "contents/leftContainer/prefabContainer");
        mStarContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/starContainer");
        mLevelTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/levelTxt");
        mLevelTxt.text  =  "Lv.";
        mLevelTxt1 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/levelTxt1");
        mLevelTxt1.text  =  "6";
        mLevelTxt2 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/levelTxt2");
        mLevelTxt2.text  =  "/30";
        mComProgressBar = BaseTools.FindProperty<Slider>(t, "contents/leftContainer/ComProgressBar");
        // Assigning with = replaces any earlier handler on this listener; taps on the slider go to
        // OnButtonClick.
        EventTriggerListener.Get(mComProgressBar.gameObject).onClick = OnButtonClick;
        mProgressTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/progressTxt");
        mProgressTxt.text  =  "1000/2000";
        mEffectContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/effectContainer");
        mLevelupContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/levelupContainer");
        mFoodContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/foodContainer");
        mTypeLabel = BaseTools.FindProperty<Text>(t, "contents/leftContainer/typeLabel");
        // The type, position, name and tier labels all start with the same string, so they only
        // differ once other code writes them.
        mTypeLabel.text  =  "Monster Name";
        mTypeIcon = BaseTools.FindProperty<Image>(t, "contents/leftContainer/typeIcon");
        mPositionIcon = BaseTools.FindProperty<Image>(t, "contents/leftContainer/positionIcon");
        mPositionLabel = BaseTools.FindProperty<Text>(t, "contents/leftContainer/positionLabel");
        mPositionLabel.text  =  "Monster Name";
        mPowerIcon = BaseTools.FindProperty<Image>(t, "contents/leftContainer/powerIcon");
        mNameLabel = BaseTools.FindProperty<Text>(t, "contents/leftContainer/nameLabel");
        mNameLabel.text  =  "Monster Name";
        mTierLabel = BaseTools.FindProperty<Text>(t, "contents/leftContainer/tierLabel");
        mTierLabel.text  =  "Monster Name";
        mRightContainer = BaseTools.FindProperty<RectTransform>(t, "contents/rightContainer");
        // The help button is stored without a click listener in this class.
        mBtnHelp = BaseTools.FindProperty<ComGameButton>(t, "contents/rightContainer/btnHelp");
    }
}

/*
 * Binds the monster fuse screen: it names the UIMonsterFuse prefab and, once created, finds each
 * widget by its path under 'contents' and stores it in a protected field. The left side holds the
 * selection texts, the cost display, the confirm button and two hero containers, each wrapping a
 * child container for target or materials. The right side holds the selector title, a ScrollRect
 * with its content container, a ScrollView and the help button. Only the confirm button gets a
 * click listener, pointed at the inherited OnButtonClick. All fields stay null when the view is
 * the view manager's root.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;

public class BaseUIMonsterFuseView : ViewBase
{
    protected RectTransform mLeftContainer;
    protected Text mSelectedNameTxt;
    protected Text mLabel1;
    protected Text mLabel2;
    protected Text mLabel3;
    protected Image mCostIcon;
    protected Text mCostNumTxt;
    protected Text mCostLabelTxt;
    protected Button mConfirmBtn;
    protected Text mLabelTxt;
    /// <summary>
    /// Each hero container is stored alongside the container nested in it (heroContainer2 holds
    /// materialContainer, heroContainer1 holds targetContainer), so the prefab has to keep that
    /// nesting.
    /// </summary>
    protected RectTransform mHeroContainer2;
    protected RectTransform mMaterialContainer;
    protected RectTransform mHeroContainer1;
    protected RectTransform mTargetContainer;
    protected RectTransform mRightContainer;
    protected Text mSelecterTitleTxt;
    /// <summary>
    /// The right panel yields both a ScrollRect with its container and a separate ScrollView; both
    /// are looked up, so the prefab has to keep both paths.
    /// </summary>
    protected ScrollRect mMask;
    protected RectTransform mContainer;
    protected ComGameButton mBtnHelp;
    protected ScrollView mScrollView;
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIMonsterFuse");
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        Transform t = transform;
        // Returns before any lookup when attached to the view manager's root.
        if (t == ViewMgr.root.transform)
        {
            return;
        }
        
        mLeftContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer");
        mSelectedNameTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/selectedNameTxt");
        mSelectedNameTxt.text  =  "New Text";
        mLabel1 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/label1");
        mLabel1.text  =  "New Text";
        mLabel2 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/label2");
        mLabel2.text  =  "New Text";
        mLabel3 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/label3");
        mLabel3.text  =  "New Text";
        mCostIcon = BaseTools.FindProperty<Image>(t, "contents/leftContainer/costIcon");
        mCostNumTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/costNumTxt");
        mCostNumTxt.text  =  "888";
        mCostLabelTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/costLabelTxt");
        mCostLabelTxt.text  =  "cost";
        mConfirmBtn = BaseTools.FindProperty<Button>(t, "contents/leftContainer/confirmBtn");
        EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
        // The caption lives under confirmBtn, so renaming or moving the button breaks this path
        // too.
        mLabelTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/confirmBtn/labelTxt");
        mLabelTxt.text  =  "START";
        mHeroContainer2 = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/heroContainer2");
        mMaterialContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/heroContainer2/materialContainer");
        mHeroContainer1 = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/heroContainer1");
        mTargetContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/heroContainer1/targetContainer");
        mRightContainer = BaseTools.FindProperty<RectTransform>(t, "contents/rightContainer");
        mSelecterTitleTxt = BaseTools.FindProperty<Text>(t, "contents/rightContainer/selecterTitleTxt");
        mSelecterTitleTxt.text  =  "New Text";
        mMask = BaseTools.FindProperty<ScrollRect>(t, "contents/rightContainer/mask");
        mContainer = BaseTools.FindProperty<RectTransform>(t, "contents/rightContainer/mask/container");
        mBtnHelp = BaseTools.FindProperty<ComGameButton>(t, "contents/rightContainer/btnHelp");
        mScrollView = BaseTools.FindProperty<ScrollView>(t, "contents/rightContainer/scrollView");
    }
}

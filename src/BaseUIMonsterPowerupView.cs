/*
 * Binds the monster power-up screen: it names the UIMonsterPowerup prefab and, on creation, finds
 * each widget by its path under 'contents' and stores it in a protected field. Unlike the other
 * views here, the left and right panels are fetched as Animator components, so those container
 * objects have to carry an Animator. The left panel holds the target, five material images, a
 * bgStatus block with the after-power-up slider and texts, and the cost and confirm controls. The
 * right panel holds the selector, a ScrollRect, a ScrollView and help. The slider and confirm
 * button route clicks to the inherited OnButtonClick, and all fields stay null when the view is
 * the view manager's root.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;

public class BaseUIMonsterPowerupView : ViewBase
{
    /// <summary>
    /// The panels are held as their Animator components rather than as transforms.
    /// </summary>
    protected Animator mLeftContainer;
    protected Text mSelectedNameTxt;
    protected RectTransform mTargetContainer;
    /// <summary>
    /// The material slots are Image components, one per numbered child materialContainer1 to
    /// materialContainer5, unlike the target container, which is a RectTransform.
    /// </summary>
    protected Image mMaterialContainer1;
    protected Image mMaterialContainer2;
    protected Image mMaterialContainer3;
    protected Image mMaterialContainer4;
    protected Image mMaterialContainer5;
    protected Image mPowerIcon;
    /// <summary>
    /// The status widgets all sit under bgStatus, which has no field, so moving it means changing
    /// each of these paths.
    /// </summary>
    protected Slider mAfterProgress;
    protected Text mAfterLv;
    protected Text mAfterProgressTxt;
    protected Text mTxtPowerUp;
    protected Text mAfterLvTotal;
    protected Text mCostLabelTxt;
    protected Text mCostNumTxt;
    protected Image mCostIcon;
    protected Button mConfirmBtn;
    protected Text mLabelTxt;
    protected Animator mRightContainer;
    protected Text mSelecterTitleTxt;
    protected ScrollRect mMask;
    protected RectTransform mContainer;
    protected ComGameButton mBtnHelp;
    protected ScrollView mScrollView;
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIMonsterPowerup");
    }
    protected override void OnCreated()
    {
        base.OnCreated();
        Transform t = transform;
        // Root check: no lookups run and the fields remain null.
        if (t == ViewMgr.root.transform)
        {
            return;
        }
        
        mLeftContainer = BaseTools.FindProperty<Animator>(t, "contents/leftContainer");
        mSelectedNameTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/selectedNameTxt");
        mSelectedNameTxt.text  =  "New Text";
        mTargetContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/targetContainer");
        mMaterialContainer1 = BaseTools.FindProperty<Image>(t, "contents/leftContainer/materialContainer1");
        mMaterialContainer2 = BaseTools.FindProperty<Image>(t, "contents/leftContainer/materialContainer2");
        mMaterialContainer3 = BaseTools.FindProperty<Image>(t, "contents/leftContainer/materialContainer3");
        mMaterialContainer4 = BaseTools.FindProperty<Image>(t, "contents/leftContainer/materialContainer4");
        mMaterialContainer5 = BaseTools.FindProperty<Image>(t, "contents/leftContainer/materialContainer5");
        mPowerIcon = BaseTools.FindProperty<Image>(t, "contents/leftContainer/bgStatus/powerIcon");
        mAfterProgress = BaseTools.FindProperty<Slider>(t, "contents/leftContainer/bgStatus/afterProgress");
        // Taps on the slider go to the same OnButtonClick as the confirm button; because this uses
        // =, any earlier handler on that listener is replaced.
        EventTriggerListener.Get(mAfterProgress.gameObject).onClick = OnButtonClick;
        mAfterLv = BaseTools.FindProperty<Text>(t, "contents/leftContainer/bgStatus/afterLv");
        // Starting strings only; nothing here recomputes them from data.
        mAfterLv.text  =  "+5";
        mAfterProgressTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/bgStatus/afterProgressTxt");
        mAfterProgressTxt.text  =  "New Text";
        mTxtPowerUp = BaseTools.FindProperty<Text>(t, "contents/leftContainer/bgStatus/txtPowerUp");
        mTxtPowerUp.text  =  "Power up level";
        mAfterLvTotal = BaseTools.FindProperty<Text>(t, "contents/leftContainer/bgStatus/afterLvTotal");
        mAfterLvTotal.text  =  "(max 5)";
        mCostLabelTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/costLabelTxt");
        mCostLabelTxt.text  =  "cost";
        mCostNumTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/costNumTxt");
        mCostNumTxt.text  =  "888";
        mCostIcon = BaseTools.FindProperty<Image>(t, "contents/leftContainer/costIcon");
        mConfirmBtn = BaseTools.FindProperty<Button>(t, "contents/leftContainer/confirmBtn");
        EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
        mLabelTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/confirmBtn/labelTxt");
        mLabelTxt.text  =  "START";
        mRightContainer = BaseTools.FindProperty<Animator>(t, "contents/rightContainer");
        mSelecterTitleTxt = BaseTools.FindProperty<Text>(t, "contents/rightContainer/selecterTitleTxt");
        mSelecterTitleTxt.text  =  "New Text";
        mMask = BaseTools.FindProperty<ScrollRect>(t, "contents/rightContainer/mask");
        mContainer = BaseTools.FindProperty<RectTransform>(t, "contents/rightContainer/mask/container");
        mBtnHelp = BaseTools.FindProperty<ComGameButton>(t, "contents/rightContainer/btnHelp");
        mScrollView = BaseTools.FindProperty<ScrollView>(t, "contents/rightContainer/scrollView");
    }
}

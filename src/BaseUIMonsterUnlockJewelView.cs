/*
 * Binds the widgets of a jewel unlock screen built from the UIMonsterUnlockJewel asset. OnCreated
 * runs the base setup and then finds each widget by its path under the view's transform, storing
 * it in a protected field for derived classes to fill in. The left panel holds the selected name,
 * two monster containers with a target slot and a material slot nested inside, three labels, a
 * confirm button and a cost readout. The right panel holds a title and a scroll view. Only the
 * confirm button gets a click handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIMonsterUnlockJewelView : ViewBase
{
    protected Animator mLeftContainer;
    protected Text mSelectedNameTxt;
    protected RectTransform mMonsterContainer1;
    protected RectTransform mTargetContainer;
    protected RectTransform mMonsterContainer2;
    protected RectTransform mMaterialContainer;
    protected Text mLabel1;
    protected Text mLabel2;
    protected Text mLabel3;
    protected Button mConfirmBtn;
    protected Text mLabelTxt;
    protected Image mCostIcon;
    protected Text mCostNumTxt;
    protected Text mCostLabelTxt;
    protected Animator mRightContainer;
    protected Text mSelecterTitleTxt;
    protected ScrollView mScrollView;

    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIMonsterUnlockJewel");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        if (xform == ViewMgr.root.transform)
            return;
        // Both side panels are fetched as Animator, so the nodes at these two paths must carry an
        // Animator component.
        mLeftContainer = BaseTools.FindProperty<Animator>(xform, "contents/leftContainer");
        mSelectedNameTxt = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/selectedNameTxt");
        mSelectedNameTxt.text = "New Text";
        mMonsterContainer1 = BaseTools.FindProperty<RectTransform>(xform, "contents/leftContainer/monsterContainer1");
        mTargetContainer = BaseTools.FindProperty<RectTransform>(xform, "contents/leftContainer/monsterContainer1/targetContainer");
        mMonsterContainer2 = BaseTools.FindProperty<RectTransform>(xform, "contents/leftContainer/monsterContainer2");
        mMaterialContainer = BaseTools.FindProperty<RectTransform>(xform, "contents/leftContainer/monsterContainer2/materialContainer");
        mLabel1 = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/label1");
        mLabel1.text = "New Text";
        mLabel2 = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/label2");
        mLabel2.text = "New Text";
        mLabel3 = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/label3");
        mLabel3.text = "New Text";
        mConfirmBtn = BaseTools.FindProperty<Button>(xform, "contents/leftContainer/confirmBtn");
        // Clicks on the confirm button go to the shared OnButtonClick handler through
        // EventTriggerListener. Assigning onClick replaces whatever that property held before.
        EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
        mLabelTxt = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/confirmBtn/labelTxt");
        mLabelTxt.text = "START";
        mCostIcon = BaseTools.FindProperty<Image>(xform, "contents/leftContainer/costIcon");
        mCostNumTxt = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/costNumTxt");
        // The cost amount, like every string set in this method, is a placeholder that stays until
        // other code sets it.
        mCostNumTxt.text = "888";
        mCostLabelTxt = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/costLabelTxt");
        mCostLabelTxt.text = "cost";
        mRightContainer = BaseTools.FindProperty<Animator>(xform, "contents/rightContainer");
        mSelecterTitleTxt = BaseTools.FindProperty<Text>(xform, "contents/rightContainer/selecterTitleTxt");
        mSelecterTitleTxt.text = "New Text";
        mScrollView = BaseTools.FindProperty<ScrollView>(xform, "contents/rightContainer/scrollView");
    }

}

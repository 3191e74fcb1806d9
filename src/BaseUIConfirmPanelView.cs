/*
 * Binds a confirmation dialog. OnCreated finds the background, the content texts for info, cost,
 * current and after values, the title and three buttons, keeping each in a protected field and
 * giving the texts starting strings. Cancel and confirm are GameButton components inside
 * container, while close is a plain Button. All three send their clicks to the inherited
 * OnButtonClick.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIConfirmPanelView : ViewBase {
    protected Image mBgImg;
    protected Text mInfoTxt;
    protected Image mCostIcon;
    protected Text mCostNumTxt;
    protected Text mCurrentNumTxt;
    protected Text mAfterNumTxt;
    protected Text mCurrentLabelTxt;
    protected Text mAfterLabelTxt;
    protected Text mTitleTxt;
    protected GameButton mCancelBtn;
    protected GameButton mConfirmBtn;
    protected Button mCloseBtn;
    //  UIConfirmPanel
    internal override GameObject GetViewPrefab() {
        return AllPrefabs.inst.getAsset<GameObject>("UIConfirmPanel");
    }
    protected override void OnCreated() {
        base.OnCreated();
        
        var t = transform;
        // Every field stays null when this view sits at the view manager's root.
        if(t == ViewMgr.root.transform) {
            return;
        }
        
        mBgImg = BaseTools.FindProperty<Image>(t, "bgImg");
        // The info, cost and value texts live under the content child, so their paths start with
        // it.
        mInfoTxt = BaseTools.FindProperty<Text>(t, "content/infoTxt");
        mInfoTxt.text = "description blabla..";
        mCostIcon = BaseTools.FindProperty<Image>(t, "content/costIcon");
        mCostNumTxt = BaseTools.FindProperty<Text>(t, "content/costNumTxt");
        mCostNumTxt.text = "88";
        mCurrentNumTxt = BaseTools.FindProperty<Text>(t, "content/currentNumTxt");
        mCurrentNumTxt.text = "88";
        mAfterNumTxt = BaseTools.FindProperty<Text>(t, "content/afterNumTxt");
        mAfterNumTxt.text = "88";
        mCurrentLabelTxt = BaseTools.FindProperty<Text>(t, "content/currentLabelTxt");
        mCurrentLabelTxt.text = "Current";
        mAfterLabelTxt = BaseTools.FindProperty<Text>(t, "content/afterLabelTxt");
        mAfterLabelTxt.text = "After";
        mTitleTxt = BaseTools.FindProperty<Text>(t, "titleTxt");
        mTitleTxt.text = "Title";
        mCancelBtn = BaseTools.FindProperty<GameButton>(t, "container/cancelBtn");
        // Cancel, confirm and close share this one handler, so telling them apart is left to
        // OnButtonClick.
        EventTriggerListener.Get(mCancelBtn.gameObject).onClick = OnButtonClick;
        mConfirmBtn = BaseTools.FindProperty<GameButton>(t, "container/confirmBtn");
        EventTriggerListener.Get(mConfirmBtn.gameObject).onClick = OnButtonClick;
        mCloseBtn = BaseTools.FindProperty<Button>(t, "closeBtn");
        EventTriggerListener.Get(mCloseBtn.gameObject).onClick = OnButtonClick;
    }
}

/*
 * Binds the widgets of the PVP battle result screen. GetViewPrefab names the prefab asset.
 * OnCreated looks each child up by its path under the view's transform and keeps it in a protected
 * field for subclasses. The three buttons send their clicks to the inherited OnButtonClick, and
 * the score and honor texts get fixed starting strings.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIBattleResultPVPView : ViewBase {
    protected RectTransform mDemoContainer;
    /// <summary>
    /// The three RawImage slots are children of demoContainer, so their lookup paths start with it;
    /// moving them in the prefab hierarchy means changing those paths.
    /// </summary>
    protected RawImage mPrefabContainer1;
    protected RawImage mPrefabContainer2;
    protected RawImage mPrefabContainer3;
    protected Button mHome;
    protected Button mMonster;
    protected Button mBattle;
    protected Image mWinTitle;
    protected Image mDefeatTitle;
    protected Text mScoreLabel;
    protected Text mScoreTxt;
    protected Text mHonorLabel;
    protected Text mHonorTxt;
    protected Text mScoreEarnTxt;
    protected Image mArrowImg;
    //  UIBattleResultPVP
    internal override GameObject GetViewPrefab() {
        // The asset is fetched from AllPrefabs.inst by this exact name, so it must match the
        // prefab's key.
        return AllPrefabs.inst.getAsset<GameObject>("UIBattleResultPVP");
    }
    protected override void OnCreated() {
        base.OnCreated();
        
        var t = transform;
        // When this view's transform is the view manager's root, none of the lookups run and every
        // field stays null, so subclass code that uses them must allow for that.
        if(t == ViewMgr.root.transform) {
            return;
        }
        
        mDemoContainer = BaseTools.FindProperty<RectTransform>(t, "demoContainer");
        mPrefabContainer1 = BaseTools.FindProperty<RawImage>(t, "demoContainer/prefabContainer1");
        mPrefabContainer2 = BaseTools.FindProperty<RawImage>(t, "demoContainer/prefabContainer2");
        mPrefabContainer3 = BaseTools.FindProperty<RawImage>(t, "demoContainer/prefabContainer3");
        mHome = BaseTools.FindProperty<Button>(t, "home");
        // Assigning onClick, rather than adding to it, makes OnButtonClick the listener's only
        // click handler; home, monster and battle all share it.
        EventTriggerListener.Get(mHome.gameObject).onClick = OnButtonClick;
        mMonster = BaseTools.FindProperty<Button>(t, "monster");
        EventTriggerListener.Get(mMonster.gameObject).onClick = OnButtonClick;
        mBattle = BaseTools.FindProperty<Button>(t, "battle");
        EventTriggerListener.Get(mBattle.gameObject).onClick = OnButtonClick;
        mWinTitle = BaseTools.FindProperty<Image>(t, "winTitle");
        mDefeatTitle = BaseTools.FindProperty<Image>(t, "defeatTitle");
        mScoreLabel = BaseTools.FindProperty<Text>(t, "scoreLabel");
        mScoreLabel.text = "ARENA SCORE";
        mScoreTxt = BaseTools.FindProperty<Text>(t, "scoreTxt");
        mScoreTxt.text = "8888";
        mHonorLabel = BaseTools.FindProperty<Text>(t, "honorLabel");
        mHonorLabel.text = "honor";
        mHonorTxt = BaseTools.FindProperty<Text>(t, "honorTxt");
        mHonorTxt.text = "88";
        mScoreEarnTxt = BaseTools.FindProperty<Text>(t, "scoreEarnTxt");
        mScoreEarnTxt.text = "(+88)";
        mArrowImg = BaseTools.FindProperty<Image>(t, "arrowImg");
    }
}

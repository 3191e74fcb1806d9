/*
 * Binds the PVE victory screen. GetViewPrefab names the prefab, and OnCreated finds the background
 * button, title background, three stars, the title, three monster slots and the reward widgets by
 * child path, storing each in a protected field. The background's clicks go to the inherited
 * OnButtonClick. The reward and tip texts get fixed starting strings.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIBattleResultVictoryPVEView : ViewBase {
    protected Button mBg;
    protected Image mVictoryTitleBg;
    protected Image mStar1;
    protected Image mStar2;
    protected Image mStar3;
    protected Image mTitleTxt;
    protected RectTransform mDemoContainer;
    protected ComVictoryMonster mComVictoryMonster2;
    protected ComVictoryMonster mComVictoryMonster3;
    protected ComVictoryMonster mComVictoryMonster1;
    protected RectTransform mReward;
    protected Text mLevel;
    protected Text mLevelNum;
    protected Text mExp;
    protected Text mExpNum;
    protected Text mCoinNum;
    protected Image mCoinIcon;
    protected Text mTipTxt;
    //  UIBattleResultVictoryPVE
    internal override GameObject GetViewPrefab() {
        return AllPrefabs.inst.getAsset<GameObject>("UIBattleResultVictoryPVE");
    }
    protected override void OnCreated() {
        base.OnCreated();
        
        var t = transform;
        // Every field stays null when this view sits at the view manager's root.
        if(t == ViewMgr.root.transform) {
            return;
        }
        
        mBg = BaseTools.FindProperty<Button>(t, "bg");
        // Clicks on the background go to OnButtonClick, replacing any handler the listener already
        // held.
        EventTriggerListener.Get(mBg.gameObject).onClick = OnButtonClick;
        mVictoryTitleBg = BaseTools.FindProperty<Image>(t, "victoryTitleBg");
        // Each star is a child of its own starEmpty object, so each path includes that parent.
        mStar1 = BaseTools.FindProperty<Image>(t, "starEmpty1/star1");
        mStar2 = BaseTools.FindProperty<Image>(t, "starEmpty2/star2");
        mStar3 = BaseTools.FindProperty<Image>(t, "starEmpty3/star3");
        // Here titleTxt is bound as an Image, so no text is assigned to it, unlike the Text title
        // in the other victory views.
        mTitleTxt = BaseTools.FindProperty<Image>(t, "titleTxt");
        mDemoContainer = BaseTools.FindProperty<RectTransform>(t, "demoContainer");
        mComVictoryMonster2 = BaseTools.FindProperty<ComVictoryMonster>(t, "demoContainer/ComVictoryMonster2");
        mComVictoryMonster3 = BaseTools.FindProperty<ComVictoryMonster>(t, "demoContainer/ComVictoryMonster3");
        mComVictoryMonster1 = BaseTools.FindProperty<ComVictoryMonster>(t, "demoContainer/ComVictoryMonster1");
        mReward = BaseTools.FindProperty<RectTransform>(t, "reward");
        // The level, exp and coin widgets all sit under reward, so their paths begin with it.
        mLevel = BaseTools.FindProperty<Text>(t, "reward/level");
        mLevel.text = "Level";
        mLevelNum = BaseTools.FindProperty<Text>(t, "reward/levelNum");
        mLevelNum.text = "Level";
        mExp = BaseTools.FindProperty<Text>(t, "reward/exp");
        mExp.text = "exp";
        mExpNum = BaseTools.FindProperty<Text>(t, "reward/expNum");
        mExpNum.text = "exp";
        mCoinNum = BaseTools.FindProperty<Text>(t, "reward/coinNum");
        mCoinNum.text = "exp";
        mCoinIcon = BaseTools.FindProperty<Image>(t, "reward/coinIcon");
        mTipTxt = BaseTools.FindProperty<Text>(t, "tipTxt");
        mTipTxt.text = "New Text";
    }
}

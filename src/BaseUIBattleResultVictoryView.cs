/*
 * Binds the basic victory screen. OnCreated finds the background button, title image and title
 * text, three monster slots and the reward widgets by child path, storing each in a protected
 * field. Unlike the dungeon and PVE victory views, it binds no stars and no tip text. Clicks on
 * the background go to the inherited OnButtonClick.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIBattleResultVictoryView : ViewBase {
    protected Button mBg;
    protected Image mVictoryTitleBg;
    protected Text mTitleTxt;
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
    //  UIBattleResultVictory
    internal override GameObject GetViewPrefab() {
        return AllPrefabs.inst.getAsset<GameObject>("UIBattleResultVictory");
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
        mTitleTxt = BaseTools.FindProperty<Text>(t, "titleTxt");
        mTitleTxt.text = "VICTORY";
        mDemoContainer = BaseTools.FindProperty<RectTransform>(t, "demoContainer");
        // All three monster slots are children of demoContainer, so each path begins with it.
        mComVictoryMonster2 = BaseTools.FindProperty<ComVictoryMonster>(t, "demoContainer/ComVictoryMonster2");
        mComVictoryMonster3 = BaseTools.FindProperty<ComVictoryMonster>(t, "demoContainer/ComVictoryMonster3");
        mComVictoryMonster1 = BaseTools.FindProperty<ComVictoryMonster>(t, "demoContainer/ComVictoryMonster1");
        mReward = BaseTools.FindProperty<RectTransform>(t, "reward");
        // The level, exp and coin widgets sit under reward, so their paths begin with it.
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
    }
}

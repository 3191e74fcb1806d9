/*
 * Binds the battle center overlays from the UINormalBattleCenter asset. The boss, start and win
 * banners and the boss info panel are fetched as Animators, each with its inner text or
 * background. The wave panel is fetched as a plain RectTransform along with its counter text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalBattleCenterView : ViewBase
{
    protected Animator mBoss;
    protected Image mBg;
    protected Animator mStart;
    protected Text mTxt;
    protected Animator mWin;
    protected Text mText;
    protected Animator mBossInfo;
    protected Text mBossText;
    protected RectTransform mWave;
    protected Text mWaveText;

    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UINormalBattleCenter");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        // Returning here when the view is the root transform leaves all ten fields unassigned.
        if (xform == ViewMgr.root.transform)
            return;
        mBoss = BaseTools.FindProperty<Animator>(xform, "Boss");
        mBg = BaseTools.FindProperty<Image>(xform, "Boss/bg");
        mStart = BaseTools.FindProperty<Animator>(xform, "Start");
        mTxt = BaseTools.FindProperty<Text>(xform, "Start/Txt");
        mTxt.text = "Battle Start";
        mWin = BaseTools.FindProperty<Animator>(xform, "win");
        mText = BaseTools.FindProperty<Text>(xform, "win/Text");
        mText.text = "Victory";
        mBossInfo = BaseTools.FindProperty<Animator>(xform, "bossInfo");
        mBossText = BaseTools.FindProperty<Text>(xform, "bossInfo/bossText");
        // Like the other texts here, this one holds placeholder text until other code replaces it.
        mBossText.text = "SDFSDFSDF";
        mWave = BaseTools.FindProperty<RectTransform>(xform, "wave");
        mWaveText = BaseTools.FindProperty<Text>(xform, "wave/waveText");
        mWaveText.text = "Wave : 1/2";
    }

}

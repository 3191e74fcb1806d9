/*
 * Binds the same widgets as the dungeon reward view, but for the UIBattleResultRewardPVP prefab.
 * OnCreated finds the demo container, its RawImage and the two result components by child path and
 * keeps them in protected fields.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIBattleResultRewardPVPView : ViewBase {
    protected RectTransform mDemoContainer;
    protected RawImage mPrefabContainer;
    protected ComBattleResultShortcut mComBattleResultShortcut;
    protected ComBattleResultLeft mComBattleResultLeft;
    //  UIBattleResultRewardPVP
    internal override GameObject GetViewPrefab() {
        return AllPrefabs.inst.getAsset<GameObject>("UIBattleResultRewardPVP");
    }
    protected override void OnCreated() {
        base.OnCreated();
        
        var t = transform;
        // Returning here on the root transform skips every lookup, so all four fields stay null.
        if(t == ViewMgr.root.transform) {
            return;
        }
        
        mDemoContainer = BaseTools.FindProperty<RectTransform>(t, "demoContainer");
        mPrefabContainer = BaseTools.FindProperty<RawImage>(t, "demoContainer/prefabContainer");
        mComBattleResultShortcut = BaseTools.FindProperty<ComBattleResultShortcut>(t, "ComBattleResultShortcut");
        mComBattleResultLeft = BaseTools.FindProperty<ComBattleResultLeft>(t, "ComBattleResultLeft");
    }
}

/*
 * Loads the PVE reward screen prefab and, in OnCreated, keeps its shortcut and left-side result
 * components in protected fields. Unlike the dungeon and PVP reward views, it binds no demo
 * container or RawImage.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIBattleResultRewardPVEView : ViewBase {
    protected ComBattleResultShortcut mComBattleResultShortcut;
    protected ComBattleResultLeft mComBattleResultLeft;
    //  UIBattleResultRewardPVE
    internal override GameObject GetViewPrefab() {
        return AllPrefabs.inst.getAsset<GameObject>("UIBattleResultRewardPVE");
    }
    protected override void OnCreated() {
        base.OnCreated();
        
        var t = transform;
        // On the root transform both fields stay null.
        if(t == ViewMgr.root.transform) {
            return;
        }
        
        mComBattleResultShortcut = BaseTools.FindProperty<ComBattleResultShortcut>(t, "ComBattleResultShortcut");
        mComBattleResultLeft = BaseTools.FindProperty<ComBattleResultLeft>(t, "ComBattleResultLeft");
    }
}

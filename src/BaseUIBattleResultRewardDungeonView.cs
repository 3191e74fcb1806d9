/*
 * Loads the dungeon reward screen prefab. In OnCreated it stores the demo container, the RawImage
 * inside it and two result components, each found by child path, in protected fields for
 * subclasses.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BaseUIBattleResultRewardDungeonView : ViewBase {
    protected RectTransform mDemoContainer;
    protected RawImage mPrefabContainer;
    protected ComBattleResultShortcut mComBattleResultShortcut;
    protected ComBattleResultLeft mComBattleResultLeft;
    //  UIBattleResultRewardDungeon
    internal override GameObject GetViewPrefab() {
        return AllPrefabs.inst.getAsset<GameObject>("UIBattleResultRewardDungeon");
    }
    protected override void OnCreated() {
        base.OnCreated();
        
        var t = transform;
        // On the root transform the lookups are skipped, so all four fields stay null.
        if(t == ViewMgr.root.transform) {
            return;
        }
        
        mDemoContainer = BaseTools.FindProperty<RectTransform>(t, "demoContainer");
        mPrefabContainer = BaseTools.FindProperty<RawImage>(t, "demoContainer/prefabContainer");
        // Both components are found at child paths that match their type names.
        mComBattleResultShortcut = BaseTools.FindProperty<ComBattleResultShortcut>(t, "ComBattleResultShortcut");
        mComBattleResultLeft = BaseTools.FindProperty<ComBattleResultLeft>(t, "ComBattleResultLeft");
    }
}

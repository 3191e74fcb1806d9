/*
 * Binds the UIBattleResultDefeat prefab's components to protected fields. These are two title
 * images, three hint labels, an info label, and two child components of types
 * ComBattleResultShortcut and ComBattleResultLeft. OnCreated runs the base setup and skips
 * everything when the view is the UI root. Otherwise it finds each node by its path from the
 * view's transform and writes fixed strings into the labels. No click handler is wired here.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIBattleResultDefeatView : ViewBase
{
    protected Image mVictoryTitleLight;
    protected Image mVictoryTitleBg;
    protected Text mPowerupTxt;
    protected Text mEvolveTxt;
    protected Text mEquipTxt;
    protected Text mInfoTxt;
    protected ComBattleResultShortcut mComBattleResultShortcut;
    protected ComBattleResultLeft mComBattleResultLeft;
    
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIBattleResultDefeat");
    }
	
    protected override void OnCreated()
    {
        base.OnCreated();

        Transform tLocal = base.transform;
        if (tLocal == ViewMgr.root.transform)
        {
            return;
        }

        {
            var tFind = tLocal;
            // Paths here start directly at the view's transform, with no contents node in between.
            mVictoryTitleLight = BaseTools.FindProperty<Image>(tFind, "victoryTitleLight");
        }

        {
            var tFind = tLocal;
            mVictoryTitleBg = BaseTools.FindProperty<Image>(tFind, "victoryTitleBg");
        }

        {
            var tFind = tLocal;
            // The three hint labels sit under nodes named GameObject, GameObject (1) and
            // GameObject (2). These paths therefore depend on those exact names, including their
            // spaces and parentheses.
            mPowerupTxt = BaseTools.FindProperty<Text>(tFind, "infoPanel/GameObject/GameObject/powerupTxt");
            mPowerupTxt.text = "Power Up Monsters";
        }

        {
            var tFind = tLocal;
            mEvolveTxt = BaseTools.FindProperty<Text>(tFind, "infoPanel/GameObject/GameObject (1)/evolveTxt");
            mEvolveTxt.text = "Evolve Monsters";
        }

        {
            var tFind = tLocal;
            mEquipTxt = BaseTools.FindProperty<Text>(tFind, "infoPanel/GameObject/GameObject (2)/equipTxt");
            mEquipTxt.text = "Equip Strong Jewels";
        }

        {
            var tFind = tLocal;
            mInfoTxt = BaseTools.FindProperty<Text>(tFind, "infoTxt");
            mInfoTxt.text = "New Text";
        }

        {
            var tFind = tLocal;
            // The two composite components are bound by type at child nodes named after those
            // types.
            mComBattleResultShortcut = BaseTools.FindProperty<ComBattleResultShortcut>(tFind, "ComBattleResultShortcut");
        }

        {
            var tFind = tLocal;
            mComBattleResultLeft = BaseTools.FindProperty<ComBattleResultLeft>(tFind, "ComBattleResultLeft");
        }
	}

}

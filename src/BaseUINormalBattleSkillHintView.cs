/*
 * Binds the skill hint panels of the UINormalBattleSkillHint asset. The left and right containers
 * each hold a text and a monster icon, and a last-attack stat holds only an icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalBattleSkillHintView : ViewBase
{
    protected RectTransform mLeftContainer;
    protected Text mText;
    protected Image mMonsterIcon;
    protected RectTransform mRightContainer;
    /// <summary>
    /// The right container's children share the left's names, Text and monsterIcon, so these fields
    /// take the suffix 1. The lone icon under lastAttackStat takes 2.
    /// </summary>
    protected Text mText1;
    protected Image mMonsterIcon1;
    protected RectTransform mLastAttackStat;
    protected Image mMonsterIcon2;

    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UINormalBattleSkillHint");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        // Nothing is bound when the view is the root transform.
        if (xform == ViewMgr.root.transform)
            return;
        mLeftContainer = BaseTools.FindProperty<RectTransform>(xform, "leftContainer");
        mText = BaseTools.FindProperty<Text>(xform, "leftContainer/Text");
        mText.text = "Special Attack";
        mMonsterIcon = BaseTools.FindProperty<Image>(xform, "leftContainer/monsterIcon");
        mRightContainer = BaseTools.FindProperty<RectTransform>(xform, "rightContainer");
        mText1 = BaseTools.FindProperty<Text>(xform, "rightContainer/Text");
        mText1.text = "Special Attack";
        mMonsterIcon1 = BaseTools.FindProperty<Image>(xform, "rightContainer/monsterIcon");
        mLastAttackStat = BaseTools.FindProperty<RectTransform>(xform, "lastAttackStat");
        mMonsterIcon2 = BaseTools.FindProperty<Image>(xform, "lastAttackStat/monsterIcon");
    }

}

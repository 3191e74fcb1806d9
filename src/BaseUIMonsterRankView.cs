/*
 * Binds the widgets of a monster rank screen built from the UIMonsterRank asset. OnCreated runs
 * the base setup first. It then looks up each widget by its path under the view's transform and
 * stores it in a protected field for derived classes to fill in. The left container holds the
 * model image, stars, effects and the duty, modifier, position, type, power, name and tier
 * widgets; the right container is stored but has no children bound here.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUIMonsterRankView : ViewBase
{
    protected RectTransform mLeftContainer;
    protected RawImage mPrefabContainer;
    protected RectTransform mStarContainer;
    protected RectTransform mEffectContainer;
    protected Image mDutyImg;
    protected Image mModifierImg;
    protected Text mPositionLabel;
    protected Image mPositionIcon;
    protected Image mTypeIcon;
    protected Text mTypeLabel;
    protected Image mPowerIcon;
    protected Text mNameLabel;
    protected Text mTierLabel;
    protected RectTransform mRightContainer;

    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIMonsterRank");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        // When the view is the root transform itself, every lookup is skipped and all fields stay
        // unassigned, so derived code must not read them in that case.
        if (xform == ViewMgr.root.transform)
            return;
        mLeftContainer = BaseTools.FindProperty<RectTransform>(xform, "contents/leftContainer");
        mPrefabContainer = BaseTools.FindProperty<RawImage>(xform, "contents/leftContainer/prefabContainer");
        mStarContainer = BaseTools.FindProperty<RectTransform>(xform, "contents/leftContainer/starContainer");
        mEffectContainer = BaseTools.FindProperty<RectTransform>(xform, "contents/leftContainer/effectContainer");
        mDutyImg = BaseTools.FindProperty<Image>(xform, "contents/leftContainer/dutyImg");
        mModifierImg = BaseTools.FindProperty<Image>(xform, "contents/leftContainer/modifierImg");
        mPositionLabel = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/positionLabel");
        // Each Text gets placeholder text right after its lookup. The assignment uses the lookup
        // result at once, so the prefab must have a Text at that path.
        mPositionLabel.text = "Monster Name";
        mPositionIcon = BaseTools.FindProperty<Image>(xform, "contents/leftContainer/positionIcon");
        mTypeIcon = BaseTools.FindProperty<Image>(xform, "contents/leftContainer/typeIcon");
        mTypeLabel = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/typeLabel");
        mTypeLabel.text = "Monster Name";
        mPowerIcon = BaseTools.FindProperty<Image>(xform, "contents/leftContainer/powerIcon");
        mNameLabel = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/nameLabel");
        mNameLabel.text = "Monster Name";
        mTierLabel = BaseTools.FindProperty<Text>(xform, "contents/leftContainer/tierLabel");
        mTierLabel.text = "Monster Name";
        mRightContainer = BaseTools.FindProperty<RectTransform>(xform, "contents/rightContainer");
    }

}

/*
 * Binds the bottom-left battle controls of the UINormalBattleLeftBottom asset. These are the hot
 * and cd sliders, a weapon scrollbar, five weapon slots, and a shield button with its background
 * and count. OnCreated runs the base setup, looks each widget up by its path, and routes clicks
 * from both sliders, all five slot buttons and the shield button to the same OnButtonClick
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;   

public class BaseUINormalBattleLeftBottomView : ViewBase
{
    protected Slider mHot;
    protected Slider mCd;
    protected RectTransform mWeaponsAll;
    protected Scrollbar mWeaponBar;
    protected RectTransform mWeaponsPart;
    protected RectTransform mButtonWeapon0;
    protected Button mButton_1;
    protected RectTransform mButtonWeapon1;
    protected Button mButton_11;
    protected RectTransform mButtonWeapon2;
    protected Button mButton_12;
    protected RectTransform mButtonWeapon3;
    protected Button mButton_13;
    protected RectTransform mButtonWeapon4;
    protected Button mButton_14;
    protected Image mShieldBg;
    protected Button mShieldReal;
    protected Text mShieldCount;
 
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UINormalBattleLeftBottom");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        // On the root transform the method stops here, so none of these fields or click handlers
        // are set up.
        if (xform == ViewMgr.root.transform)
            return;
        mHot = BaseTools.FindProperty<Slider>(xform, "hot");
        // The sliders get click handlers too, set up the same way as the buttons below.
        EventTriggerListener.Get(mHot.gameObject).onClick = OnButtonClick;
        mCd = BaseTools.FindProperty<Slider>(xform, "cd");
        EventTriggerListener.Get(mCd.gameObject).onClick = OnButtonClick;
        mWeaponsAll = BaseTools.FindProperty<RectTransform>(xform, "weaponsAll");
        mWeaponBar = BaseTools.FindProperty<Scrollbar>(xform, "weaponsAll/weaponBar");
        mWeaponsPart = BaseTools.FindProperty<RectTransform>(xform, "weaponsPart");
        mButtonWeapon0 = BaseTools.FindProperty<RectTransform>(xform, "weaponsPart/buttonWeapon0");
        // Each of the five slot nodes, buttonWeapon0 to buttonWeapon4, has a child named Button 1,
        // and only the full path tells them apart. So mButton_1 is slot 0's button and mButton_14
        // is slot 4's.
        mButton_1 = BaseTools.FindProperty<Button>(xform, "weaponsPart/buttonWeapon0/Button 1");
        EventTriggerListener.Get(mButton_1.gameObject).onClick = OnButtonClick;
        mButtonWeapon1 = BaseTools.FindProperty<RectTransform>(xform, "weaponsPart/buttonWeapon1");
        mButton_11 = BaseTools.FindProperty<Button>(xform, "weaponsPart/buttonWeapon1/Button 1");
        EventTriggerListener.Get(mButton_11.gameObject).onClick = OnButtonClick;
        mButtonWeapon2 = BaseTools.FindProperty<RectTransform>(xform, "weaponsPart/buttonWeapon2");
        mButton_12 = BaseTools.FindProperty<Button>(xform, "weaponsPart/buttonWeapon2/Button 1");
        EventTriggerListener.Get(mButton_12.gameObject).onClick = OnButtonClick;
        mButtonWeapon3 = BaseTools.FindProperty<RectTransform>(xform, "weaponsPart/buttonWeapon3");
        mButton_13 = BaseTools.FindProperty<Button>(xform, "weaponsPart/buttonWeapon3/Button 1");
        EventTriggerListener.Get(mButton_13.gameObject).onClick = OnButtonClick;
        mButtonWeapon4 = BaseTools.FindProperty<RectTransform>(xform, "weaponsPart/buttonWeapon4");
        mButton_14 = BaseTools.FindProperty<Button>(xform, "weaponsPart/buttonWeapon4/Button 1");
        EventTriggerListener.Get(mButton_14.gameObject).onClick = OnButtonClick;
        // The shield widgets are reached through a shield node that is not kept in a field.
        mShieldBg = BaseTools.FindProperty<Image>(xform, "shield/shieldBg");
        mShieldReal = BaseTools.FindProperty<Button>(xform, "shield/shieldReal");
        EventTriggerListener.Get(mShieldReal.gameObject).onClick = OnButtonClick;
        mShieldCount = BaseTools.FindProperty<Text>(xform, "shield/shieldCount");
        // The shield count starts as the placeholder 2.
        mShieldCount.text = "2";
    }

}

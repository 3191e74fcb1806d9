/*
 * Binds the monster jewel screen: it names the UIMonsterJewel prefab and, on creation, finds
 * widgets by their paths under 'contents' and stores them in protected fields. The left panel has
 * the monster container, five equip slots and a jewel display whose children hold the name, the
 * power-up and unequip buttons, the cost and three effect texts. The right panel has a ScrollView,
 * a slot counter, a type filter and help. Only the counter's add button is given a click listener,
 * routed to the inherited OnButtonClick; the ComGameButton fields are only stored. Every field
 * stays null if the view is the view manager's root.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;

public class BaseUIMonsterJewelView : ViewBase
{
    protected RectTransform mLeftContainer;
    protected RectTransform mMonsterContainer;
    /// <summary>
    /// The five equip slots are kept as separate fields rather than an array, each found by its
    /// numbered path, equipContainer1 to equipContainer5.
    /// </summary>
    protected RectTransform mEquipContainer1;
    protected RectTransform mEquipContainer2;
    protected RectTransform mEquipContainer3;
    protected RectTransform mEquipContainer4;
    protected RectTransform mEquipContainer5;
    protected Image mJewelDisplay;
    protected Text mSelectedNameTxt;
    protected ComGameButton mPowerUpBtn;
    protected ComGameButton mUnequipBtn;
    protected Image mCostIcon;
    protected Text mCostTxt;
    protected RectTransform mSelectedJewel;
    protected Text mEffectTxt1;
    protected Text mEffectTxt2;
    protected Text mEffectTxt3;
    protected RectTransform mRightContainer;
    protected ScrollView mScrollView;
    protected Text mCountTxt;
    /// <summary>
    /// A GameButton here, unlike the ComGameButton fields; it is the one control OnCreated wires to
    /// OnButtonClick.
    /// </summary>
    protected GameButton mAddBtn;
    protected ComPopupList mTypeFilter;
    protected ComGameButton mBtnHelp;
    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UIMonsterJewel");
    }
    protected override void OnCreated()
    {
        // Base setup runs before the root check and the lookups.
        base.OnCreated();
        Transform t = transform;
        // When attached to the root transform, the view skips all lookups.
        if (t == ViewMgr.root.transform)
        {
            return;
        }
        
        mLeftContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer");
        mMonsterContainer = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/monsterContainer");
        mEquipContainer1 = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/equipContainer1");
        mEquipContainer2 = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/equipContainer2");
        mEquipContainer3 = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/equipContainer3");
        mEquipContainer4 = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/equipContainer4");
        mEquipContainer5 = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/equipContainer5");
        mJewelDisplay = BaseTools.FindProperty<Image>(t, "contents/leftContainer/jewelDisplay");
        // The name, buttons, cost and selected-jewel slot are children of jewelDisplay, so their
        // paths depend on that node staying where it is.
        mSelectedNameTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/jewelDisplay/selectedNameTxt");
        mSelectedNameTxt.text  =  "New Text";
        mPowerUpBtn = BaseTools.FindProperty<ComGameButton>(t, "contents/leftContainer/jewelDisplay/powerUpBtn");
        mUnequipBtn = BaseTools.FindProperty<ComGameButton>(t, "contents/leftContainer/jewelDisplay/unequipBtn");
        mCostIcon = BaseTools.FindProperty<Image>(t, "contents/leftContainer/jewelDisplay/costIcon");
        mCostTxt = BaseTools.FindProperty<Text>(t, "contents/leftContainer/jewelDisplay/costTxt");
        mCostTxt.text  =  "2";
        mSelectedJewel = BaseTools.FindProperty<RectTransform>(t, "contents/leftContainer/jewelDisplay/selectedJewel");
        // The effect texts sit under an intermediate 'GameObject' node inside jewelDisplay.
        mEffectTxt1 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/jewelDisplay/GameObject/effectTxt1");
        mEffectTxt1.text  =  "New Text";
        mEffectTxt2 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/jewelDisplay/GameObject/effectTxt2");
        mEffectTxt2.text  =  "New Text";
        mEffectTxt3 = BaseTools.FindProperty<Text>(t, "contents/leftContainer/jewelDisplay/GameObject/effectTxt3");
        mEffectTxt3.text  =  "New Text";
        mRightContainer = BaseTools.FindProperty<RectTransform>(t, "contents/rightContainer");
        mScrollView = BaseTools.FindProperty<ScrollView>(t, "contents/rightContainer/scrollView");
        // The counter text and add button both live under slotCounter, which has no field of its
        // own.
        mCountTxt = BaseTools.FindProperty<Text>(t, "contents/rightContainer/slotCounter/countTxt");
        mCountTxt.text  =  "20/30";
        mAddBtn = BaseTools.FindProperty<GameButton>(t, "contents/rightContainer/slotCounter/addBtn");
        EventTriggerListener.Get(mAddBtn.gameObject).onClick = OnButtonClick;
        mTypeFilter = BaseTools.FindProperty<ComPopupList>(t, "contents/rightContainer/typeFilter");
        mBtnHelp = BaseTools.FindProperty<ComGameButton>(t, "contents/rightContainer/btnHelp");
    }
}

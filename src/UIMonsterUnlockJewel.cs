/*
 * Lets the player pick one other owned monster as material for the current monster and, once the
 * checks pass, calls eatToUnlockJewel on the current monster with the material's id. OnOpened
 * builds the top bar and the two cards, and OnStarted loads the current monster and fills the
 * picker rows. Picker cells call onSelecterClick to fill the material card, and the confirm button
 * runs the checks in OnButtonClick before doUnlockJewel. The confirm button is enabled only while
 * the material card holds a monster; the cost text then shows the configured gold cost, and 0
 * otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;

/// <summary>
/// Jewel-slot unlock screen: a max-star monster eats another monster of the same star and a
/// different type to open its next locked jewel slot, for a gold cost.
/// </summary>
public class UIMonsterUnlockJewel : BaseUIMonsterUnlockJewelView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    /// <summary>
    /// Set in OnStarted; the click handlers and sortByRank read it, so they rely on OnStarted
    /// having run first.
    /// </summary>
    private BeanMonster _bean;//当选择精灵
    private ComMonsterCard _target;

    /// <summary>
    /// Its bean is the chosen material, or null when none is chosen.
    /// </summary>
    private ComMonsterCard _material;
    private List<BeanMonster> _list;
    /// <summary>
    /// Rows of at most five monsters; the scroll delegate is given this same list object, so rows
    /// added after the delegate is built still show on RefreshCells.
    /// </summary>
    private List<List<BeanMonster>> _groups;

    #region IUniqueLayer
    public void onAppear() {
        this.gameObject.SetActive(true);
    }

    public void onDisappear() {
        this.gameObject.SetActive(false);
    }
    #endregion

    protected override void OnOpened() {
        base.OnOpened();

        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform, null);
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
        // The cards are created only on the first open and reused on later opens.
        if (_target == null) {
            _target = ViewMgr.addComponentToContainer<ComMonsterCard>(mTargetContainer, null);
            _material = ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer, null);
        }
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == _topbar.backBtn.gameObject)
        {
            ViewMgr.Close<UIMonsterUnlockJewel>();
        }
        else if (go == mConfirmBtn.gameObject)
        {
            // The do/while(false) lets each failed check break out. The material is checked first,
            // then gold, then battle team, and only a material passing all three is eaten at once.
            do {
                // Checked again here, not only when the material was picked.
                if (_material.bean == null || !_bean.canEatToUnlockJewel(_material.bean.id))
                {
                    UIInfoPanel.show(LangManager.inst.getText("UNLOCK_JEWEL_SLOT_FAIL_TITLE"),
                        LangManager.inst.getText("UNLOCK_JEWEL_SLOT_FAIL_DESC"),
                        LangManager.inst.getText("BTN_OK"));
                    break;
                }

                PropertyItemBean bean = GamePropertyPool.inst.beanData.configMonsterEatXP.getEat6StarSlotCost();
                // Too little gold offers the shop through gotoShop instead of unlocking.
                if (GameUser.inst.property.getCount(bean.id) < bean.count) {
                    UIInfoPanel.show(LangManager.inst.getText("NO_GOLD_TITLE"),
                                 LangManager.inst.getText("NO_GOLD_DESC"),
                                 LangManager.inst.getText("BTN_GO_TO_SHOP"),
                                 gotoShop,
                                 false,
                                 null,
                                 LangManager.inst.getText("BTN_CANCEL"));
                    break;
                }

                // The material is eaten: a monster of a battle team asks again first.
                if (GameUser.inst.modelMonster.isInBattleTeam(_material.bean.id)) {
                    // doUnlockJewel is passed with the confirm label, so the eat runs only if the
                    // player confirms.
                    UIInfoPanel.show(LangManager.inst.getText("MONSTER_IN_TEAM_TITLE"),
                                 LangManager.inst.getText("MONSTER_IN_TEAM_DESC"),
                                 LangManager.inst.getText("BTN_CONFIRM"),
                                 doUnlockJewel,
                                 false,
                                 null,
                                 LangManager.inst.getText("BTN_CANCEL"));
                    break;
                }

                doUnlockJewel();
            } while(false);
        }
    }

    void gotoShop() {
        // Opens the shop on the gold tab.
        UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)ItemID.GOLD);
        ViewMgr.Open<UINormalShop>();
    }

    void doUnlockJewel() {
        // Makes no checks of its own; both paths from OnButtonClick run them first.
        _bean.eatToUnlockJewel(_material.bean.id);
        ViewMgr.Close<UIMonsterUnlockJewel>();
        ViewMgr.Open<UIMonsterDetail>();
    }

    protected override void OnStarted()
    {
        _bean = GameData.getInst().currentBeanMonster;

        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_TITLE");
        mSelectedNameTxt.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_LEFT_TITLE");
        mLabel1.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_LEFT_LABEL1");
        mLabel2.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_LEFT_LABEL2");
        mLabel3.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_LEFT_LABEL3");
        mSelecterTitleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_RIGHT_TITLE");
        mLabelTxt.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_START_BTN_LABEL");
        mCostNumTxt.text = "0";

        IconMgr.setIconInImage(mCostIcon, (int)ItemID.GOLD);

        // Every start clears the material, so a choice from an earlier open is dropped.
        _material.setBeanMonster(null);
        ViewMgr.setButtonEnabled(mConfirmBtn, false);

        _list = new List<BeanMonster>();
        _groups = new List<List<BeanMonster>>();
        mScrollView.scrollDelegate = new ModelListScrollDelegate<List<BeanMonster>, ComMonsterGroupInUnlockJewel>(_groups, 205, this);
        foreach (BeanMonster item in GameUser.inst.modelMonster.allMap.Values)
        {
            // Reference comparison: only the current monster's own object is left out.
            if (item == _bean)
            {
                continue;
            }
            _list.Add(item);
        }
        // sortByRank asks _bean, so the list can be sorted only after _bean is set.
        _list.Sort(sortByRank);
        // Rows of five cards for the scroll view.
        for (int i = 0; i < _list.Count; i++)
        {
            // A new row starts at every fifth monster, e.g. 12 monsters give rows of 5, 5 and 2.
            if (i % 5 == 0)
            {
                _groups.Add(new List<BeanMonster>(5));
            }
            _groups[_groups.Count - 1].Add(_list[i]);
        }

        // The background name is bg_ plus the monster type in lower case.
        SetBackgroundOverlay("bg_" + _bean.configMonster.monsterType.ToLower());

        _target.setBeanMonster(_bean);
        mScrollView.RefreshCells();
    }

    public BeanMonster getTargetBean()
    {
        return _bean;
    }

    public BeanMonster getMaterilBean()
    {
        return _material.bean;
    }

    /// <summary>
    /// Clicking the chosen material again clears it; a monster the target can't eat is refused.
    /// </summary>
    public void onSelecterClick(ComMonsterCard item)
    {
        if (item.bean == _material.bean)
        {
            onMaterialClick(item);
        }
        else if (_bean.canEatToUnlockJewel(item.bean.id))
        {
            // onMaterialClick is handed to the material card as well, so tapping that card clears
            // the choice.
            _material.setBeanMonster(item.bean, onMaterialClick);
            ViewMgr.setButtonEnabled(mConfirmBtn, true);
            mCostNumTxt.text = GamePropertyPool.inst.beanData.configMonsterEatXP.getEat6StarSlotCost().count + "";
        }
        else {
            UIInfoPanel.show(LangManager.inst.getText("UNLOCK_JEWEL_SLOT_FAIL_TITLE"),
                LangManager.inst.getText("UNLOCK_JEWEL_SLOT_FAIL_DESC"),
                LangManager.inst.getText("BTN_OK"));
        }
        // Runs in all three branches so the picker cells redraw against the new material.
        mScrollView.RefreshCells();
    }

    void onMaterialClick(ComMonsterCard item)
    {
        // With no material chosen, a click does nothing.
        if (_material.bean != null)
        {
            _material.setBeanMonster(null);
            ViewMgr.setButtonEnabled(mConfirmBtn, false);
            mCostNumTxt.text = "0";
        }
    }

    /// <summary>
    /// Edible monsters first, then by star, level and id, highest first.
    /// </summary>
    int sortByRank(BeanMonster beanA, BeanMonster beanB)
    {
        bool eatA = _bean.canEatToUnlockJewel(beanA.id);
        bool eatB = _bean.canEatToUnlockJewel(beanB.id);
        // An edible monster sorts before a non-edible one, whatever its rank.
        if (eatA != eatB) return eatA ? -1 : 1;
        // Subtracting in B-minus-A order sorts highest first, e.g. stars 6 and 5 give 5-6 = -1, so
        // the 6-star monster comes first.
        if (beanA.star != beanB.star) return beanB.star - beanA.star;
        if (beanA.level != beanB.level) return beanB.level - beanA.level;
        return beanB.id - beanA.id;
    }
}

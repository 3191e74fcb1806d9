/*
 * Shows one monster's jewel slots, the details of a jewel picked from a slot and a scrolling
 * inventory of jewels with a type filter, and lets the player unequip, power up or rank up jewels
 * and unlock slots. OnOpened builds the slot components and the filter and then sets _ready.
 * OnStarted attaches the inventory scroll delegate and sets the current monster, which triggers
 * flushData. flushData redraws the monster card, the selection panel (always cleared), the slots
 * and the list. _equips is zero-based, while jewelMap and isJewelSlotUnlocked take slot numbers
 * from 1, so index i always pairs with slot i + 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using PB;

public class UIMonsterJewel : BaseUIMonsterJewelView
{

    /// <summary>
    /// Each entry becomes one filter item whose label key is the uppercased name, e.g. "Fire" gives
    /// MONSTER_MODIFIER_TYPE_FIRE, and whose data is the raw string.
    /// </summary>
    private List<string> TYPE_FILTER = new List<string>()
    {
        "all",
        "Fire",
        "Water",
        "Grass",
        "Electric",
        "Stone"
    };
    private ComMonsterTopBar _topbar;
    /// <summary>
    /// The monster whose slots are shown; it stays null until OnStarted calls setCurrentMonster,
    /// and every slot method reads it.
    /// </summary>
    private BeanMonster _bean;

    private ComMonsterCard _monster;
  
    /// <summary>
    /// One component per jewel slot; index i is slot number i + 1 and also names the child
    /// container "equipContainer{i + 1}".
    /// </summary>
    private List<ComJewelEntity> _equips;
    /// <summary>
    /// Holds the jewel picked from a slot; unequip, power up, rank up and the replace prompt in
    /// equipJewel all act on its getJewel().
    /// </summary>
    private ComJewelEntity _selectedJewel;
    /// <summary>
    /// Becomes true only at the end of OnOpened, so acd does not refresh the list before the view
    /// has been built.
    /// </summary>
    private bool _ready = false;

    public UIMonsterJewel()
    {

    }

    /// <summary>
    /// Left side starts 600 units off to the left and slides back in 0.3s after a 0.1s delay; right
    /// side starts 1000 units off to the right and returns after 0.2s. The last tween ends at 0.2 +
    /// 0.3 = 0.5s, which is why the callback waits 0.5s.
    /// </summary>
    protected override void OnAppearEffect(Action effectEndCallBack)
    {
        _topbar.show(0.3f);
        
        // The current position is read first because it is the resting place the tween returns to
        // after the offset.
        Vector3 p = this.mLeftContainer.transform.localPosition;
        this.mLeftContainer.transform.localPosition = new Vector3(p.x - 600f, p.y, p.z);
        this.mLeftContainer.transform.DOLocalMoveX(p.x, 0.3f).SetDelay(0.1f);

        Vector3 p2 = this.mRightContainer.transform.localPosition;
        this.mRightContainer.transform.localPosition = new Vector3(p2.x + 1000f, p2.y, p2.z);
        this.mRightContainer.transform.DOLocalMoveX(p2.x, 0.3f).SetDelay(0.2f);

        if (effectEndCallBack != null)
        {
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        }
    }

    /// <summary>
    /// Reverses the appear motion with the delays swapped: right leaves after 0.1s and left after
    /// 0.2s, so both are gone by 0.5s when the callback runs.
    /// </summary>
    protected override void OnDisappearEffect(Action effectEndCallBack)
    {
        _topbar.hide(0.3f);

        Vector3 p = this.mLeftContainer.transform.localPosition;
        this.mLeftContainer.transform.DOLocalMoveX(p.x - 600f, 0.3f).SetDelay(0.2f);

        Vector3 p2 = this.mRightContainer.transform.localPosition;
        this.mRightContainer.transform.DOLocalMoveX(p2.x + 1000f, 0.3f).SetDelay(0.1f);

        if (effectEndCallBack != null)
        {
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
        }
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();

        // Slot components and the filter are built here once; OnStarted later fills them with the
        // monster's data.
        _equips = new List<ComJewelEntity>();
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform);
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;

        _monster = ViewMgr.addComponentToContainer<ComMonsterCard>(this.mMonsterContainer);

        int jewel_slot_num = GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;
        for (int i = 0; i < jewel_slot_num; i++)
        {
            string path = string.Format("contents/leftContainer/equipContainer{0}", i + 1);

            ComJewelEntity eq = ViewMgr.addComponentToContainer<ComJewelEntity>(transform.Find(path));
            // Every slot starts locked; flushEquipJewel later gives unlocked slots their jewel and
            // click handler.
            eq.isLock = true;

            this._equips.Add(eq);
        }

        this._selectedJewel = ViewMgr.addComponentToContainer<ComJewelEntity>(this.mSelectedJewel);

        List<PopupListData> list = new List<PopupListData>();
        for (int i = 0; i < TYPE_FILTER.Count; i++)
        {
            PopupListData item = new PopupListData();
            item.index = i;
            item.label = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + TYPE_FILTER[i].ToUpper());
            item.data = TYPE_FILTER[i];
            list.Add(item);
        }

        // acd is the filter's change callback; index 0 ("all") is chosen at the start.
        mTypeFilter.setData(list, acd, 0);

        this._ready = true;
    }

    /// <summary>
    /// Scans slot numbers 1 to jewel_slot_num and matches the jewel by reference against unlocked
    /// slots only, flashing the matching slot at _equips[i - 1]. Returns false if the jewel sits in
    /// no unlocked slot. It does not redraw the view, so the caller runs flushData afterwards.
    /// </summary>
    public bool takeoffJewel(BeanJewel jewel)
    {
        int jewel_slot_num = GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;

        for (int i = 1; i < jewel_slot_num + 1; i++)
        {
            bool unloced = _bean.isJewelSlotUnlocked(i);

            if (unloced == true && _bean.jewelMap[i] == jewel)
            {
                playFrameEffect(i - 1);

                _bean.takeOffJewel(jewel);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Puts the jewel into the lowest-numbered unlocked empty slot: with slots 1 and 2 unlocked and
    /// slot 1 filled, it goes to slot 2 and flashes _equips[1]. If no slot is free it opens a
    /// dialog and returns false, even if the player then confirms the replacement.
    /// </summary>
    public bool equipJewel(BeanJewel jewel)
    {
        int jewel_slot_num = GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;

        for (int i = 1; i < jewel_slot_num + 1; i++)
        {
            bool unloced = _bean.isJewelSlotUnlocked(i);

            if (unloced == true)
            {
                bool exits = _bean.jewelMap[i] != null;

                if (exits == false)
                {
                    _bean.equipJewel(jewel, i);

                    flushData();

                    playFrameEffect(i - 1);

                    return true;
                }
            }
        }

        // With nothing selected there is nothing to replace, so the player is only told that no
        // slot is free.
        if (_selectedJewel.getJewel() == null)
        {
            UIInfoPanel.show(
                LangManager.inst.getText("JEWEL_EQUIP_NO_SLOT_PANEL_TITLE")
                ,
                LangManager.inst.getText("JEWEL_EQUIP_NO_SLOT_PANEL_DESC")
                ,
                LangManager.inst.getText("JEWEL_EQUIP_NO_SLOT_OK_LABEL")
                ,
                null);
        }
        else
        {
            UIInfoPanel.show(
                LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_PANEL_TITLE")
                ,
                LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_PANEL_DESC", LangManager.inst.getText("ITEM_NAME_" + _selectedJewel.getJewel().typeId))
                ,
                LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_OK_LABEL")
                ,
                () =>
                 {
                     // The selected jewel is removed first so that the retried equipJewel scan can
                     // find a free slot.
                     this._bean.removeJewel(this._selectedJewel.getJewel());

                     this.equipJewel(jewel);

                     // Redraws again after the retry; this also clears the selection.
                     flushData();
                 }
                , cancelLabel: LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_CANCEL_LABEL"));
        }

        return false;
    }

    /// <summary>
    /// The same handler serves the back, unequip and power-up buttons, set up in OnOpened and
    /// OnStarted.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        if (go == this._topbar.backBtn.gameObject)
        {
            ViewMgr.Close<UIMonsterJewel>();
            ViewMgr.Open<UIMonsterDetail>();
        }
        else if (go == this.mAddBtn.gameObject)
        {
        }
        else if (go == this.mUnequipBtn.gameObject)
        {
            takeoffJewel(this._selectedJewel.getJewel());
            // takeoffJewel does not redraw, so flushData follows; it also clears the selection
            // panel.
            flushData();
        }
        else if (go == this.mPowerUpBtn.gameObject)
        {
            // Power 500 is the switch point: at or above it the button ranks up, or says max level
            // when canLevelUpStar is false; below it the power-up screen opens for this jewel.
            // flushSelectedJewel labels the button with the same test.
            if (_selectedJewel.getJewel().power >= 500)
            {
                if (_selectedJewel.getJewel().canLevelUpStar())
                {
                    rankup();
                }
                else
                {
                    UIInfoPanel.show(LangManager.inst.getText("EQUIP_MAX_LEVEL_TITLE"), LangManager.inst.getText("EQUIP_MAX_LEVEL_DESC"), LangManager.inst.getText("BTN_OK"), null);
                }
            }
            else
            {
                ViewMgr.Close<UIMonsterJewel>();
                ViewMgr.Open<UIJewelPowerup>().setCurrentJewel(this._selectedJewel.getJewel());
            }
        }
    }

    private void rankup()
    {
        // Cost depends on the jewel's current star; onRankConfirmCallback works it out again from
        // the same star when it charges.
        PropertyItemBean cost = UtilJewel.getRankUpCost(_selectedJewel.getJewel().star);

        if (GameUser.inst.property.isEnough(cost))
        {
            int gold = 0;

            // Only a gold cost is shown; any other cost appears as 0 in the
            // message.
            if (cost.id == (int)ItemID.GOLD)
            {
                gold += cost.count;
            }

            UIInfoPanel.show(
               LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_PANEL_TITLE")
               ,
               LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_PANEL_DESC", gold)
               ,
               LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_OK_LABEL")
               ,
               onRankConfirmCallback
               ,
               cancelLabel: LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_CANCEL_LABEL"));
        }
        else
        {
            // Shown when the cost can't be paid; the first button opens the shop through gotoShop.
            UIInfoPanel.show(
              LangManager.inst.getText("NO_GEMS_TITLE"),
              LangManager.inst.getText("NO_GEMS_DESC"),
              LangManager.inst.getText("BTN_GO_TO_SHOP"),
              gotoShop, false,
              null, LangManager.inst.getText("BTN_CANCEL"), null);
        }
    }

    private void gotoShop()
    {
        // The default tab is set before opening so the shop starts on the gems tab.
        UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)GameItemID.GEMS);

        ViewMgr.Open<UINormalShop>();
    }


    private void onRankConfirmCallback()
    {
        // A copy of id, typeId and power is taken before the upgrade so the animation can show the
        // jewel before and after.
        BeanJewel originJewel = new BeanJewel();
        originJewel.init(_selectedJewel.getJewel().id, _selectedJewel.getJewel().typeId, _selectedJewel.getJewel().power);

        PropertyItemBean cost = UtilJewel.getRankUpCost(_selectedJewel.getJewel().star);

        // The cost is taken from the user's property before LevelUpStar is called, not inside its
        // callback.
        GameUser.inst.property.sub(cost, ItemPurpose.RANK_UP);

        ViewMgr.showLoading();
        // Loading stays up until LevelUpStar calls back; then the rank-up animation opens and the
        // screen redraws.
        _selectedJewel.getJewel().LevelUpStar(() =>
        {
            ViewMgr.hideLoading();

            UIAnimJewelRankup view = ViewMgr.Open<UIAnimJewelRankup>();
            view.setOriginJewel(originJewel);
            view.rankup(_selectedJewel.getJewel());


            onHint();
        });
    }

    private void onHint()
    {
        flushData();
    }

    /// <summary>
    /// Redraws only when the reference changes; passing the monster already shown does nothing.
    /// </summary>
    private void setCurrentMonster(BeanMonster monster)
    {
        if (this._bean != monster)
        {
            this._bean = monster;
            this.flushData();
        }
    }

    /// <summary>
    /// The order is card, selection (always reset to empty), slots, then inventory list.
    /// </summary>
    public void flushData()
    {
        _monster.setBeanMonster(_bean);

        this.flushSelectedJewel();
        this.flushEquipJewel();
        this.flushInventoryJewel();
    }

    private void flushInventoryJewel()
    {
        // Cells reload through the scroll delegate set in OnStarted, over the user's inventory
        // jewel list.
        this.mScrollView.RefreshCells();
    }

    /// <summary>
    /// Slot number 5 is handled apart from the others: empty and unlocked it shows the diamond
    /// marker; locked it offers a gem unlock, while other locked slots only show an info panel. If
    /// jewel_slot_num is under 5, none of this applies.
    /// </summary>
    private void flushEquipJewel()
    {
        for (int i = 0; i < _equips.Count; i++)
        {
            bool unloced = _bean.isJewelSlotUnlocked(i + 1);

            if (unloced == true)
            {
                // Both filled and empty unlocked slots get onEquipClick, so clicking an empty slot
                // clears the selection.
                _equips[i].setJewel(_bean.jewelMap[i + 1]);
                _equips[i].setClickCallback(onEquipClick);

                if (_bean.jewelMap[i + 1] == null && (i + 1) == 5)
                {
                    _equips[i].setDiamond(true);
                }
            }
            else
            {
                _equips[i].isLock = true;

                if ((i + 1) == 5)
                {
                    _equips[i].setClickCallback(onUnockByGemsClick);
                    _equips[i].setDiamond(false);
                }
                else
                {
                    _equips[i].setClickCallback(onUnlockByEatClick);
                }
            }
        }
    }

    /// <summary>
    /// Only informs the player; it does not unlock anything.
    /// </summary>
    private void onUnlockByEatClick(ComJewelEntity entity)
    {
        UIInfoPanel.show(
                         LangManager.inst.getText("GO_TO_UNLOCK_JEWEL_SLOT_CONFIRM_TITLE")
                         ,
                         LangManager.inst.getText("GO_TO_UNLOCK_JEWEL_SLOT_CONFIRM_INFO")
                         ,
                         LangManager.inst.getText("BTN_OK")
                         ,
                         null);
    }

    private void onUnockByGemsClick(ComJewelEntity entity)
    {

        // The value 10 is passed to the localized text as its format argument; confirming runs
        // onUnlockConfirm.
        UIInfoPanel.show(
                         LangManager.inst.getText("PAY_GEMS_UNLOCK_JEWEL_SLOT_CONFIRM_TITLE")
                         ,
                         LangManager.inst.getText("PAY_GEMS_UNLOCK_JEWEL_SLOT_CONFIRM_INFO", 10)
                         ,
                         LangManager.inst.getText("CONFIRM_LABEL")
                         ,
                         onUnlockConfirm,
                         cancelLabel: LangManager.inst.getText("CANCEL_LABEL"));
    }

    /// <summary>
    /// slot is a zero-based _equips index; the effect is parented to that slot and destroyed after
    /// 3 seconds.
    /// </summary>
    private void playFrameEffect(int slot)
    {
        GameObject go = AllPrefabs.inst.instantiateGameObject("fx_ui_frame");
        go.transform.SetParent(this._equips[slot].transform, false);
        GameObject.Destroy(go, 3);
    }

    private void onUnlockConfirm()
    {
        // Unlocks the gem slot on the monster, then redraws only the slots, not the whole view.
        _bean.unlockGemsSlot();

        flushEquipJewel();

        // Runs shortly after the redraw and adds the unlock prefab only to index 4, i.e. slot
        // number 5; it is not destroyed here.
        RpcProxyDelegator.getInst().delayCall(0.01f, () =>
        {
            for (int i = 0; i < _equips.Count; i++)
            {
                if ((i + 1) == 5)
                {
                    GameObject go = AllPrefabs.inst.instantiateGameObject("ComJewelEntityUnlock");
                    go.transform.SetParent(_equips[i].transform, false);
                }

            }
        });
    }

    private void flushSelectedJewel(BeanJewel jewel = null)
    {
        if (jewel == null)
        {
            this.mSelectedNameTxt.text = LangManager.inst.getText("NORMAL_MONSTER_JEWEL_SELECTED_NAME_LABEL");
            _selectedJewel.setJewel(null);
            this.mEffectTxt1.text = string.Empty;
            this.mEffectTxt2.text = string.Empty;
            this.mEffectTxt3.text = string.Empty;

            this.mJewelDisplay.gameObject.SetActive(false);

            this.mCostTxt.text = string.Empty;
        }
        else
        {
            this.mJewelDisplay.gameObject.SetActive(true);
            this.mSelectedNameTxt.text = LangManager.inst.getText("ITEM_NAME_" + jewel.typeId);
            _selectedJewel.setJewel(jewel);

            this.mCostTxt.text = UtilJewel.getTakeOffCost(_selectedJewel.getJewel().star).count.ToString();

            if (_selectedJewel.getJewel().type == (int)ModifierBeanType.MON_ATTACK)
            {
                this.mEffectTxt1.gameObject.SetActive(true);
                this.mEffectTxt1.text = LangManager.inst.getText("JEWEL_EFFECT_ATTACK", _selectedJewel.getJewel().totalEffect.attackK);

                this.mEffectTxt2.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_HIT", _selectedJewel.getJewel().totalEffect.criticalDamageK);

                // Only the critical rate gets a "%" suffix.
                this.mEffectTxt3.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_RATE", _selectedJewel.getJewel().totalEffect.criticalChanceK + "%");
            }
            else if (_selectedJewel.getJewel().type == (int)ModifierBeanType.MON_DEFENSE)
            {
                this.mEffectTxt1.gameObject.SetActive(false);
                this.mEffectTxt2.text = LangManager.inst.getText("JEWEL_EFFECT_DEFENSE", _selectedJewel.getJewel().totalEffect.defenseK);

                this.mEffectTxt3.text = LangManager.inst.getText("JEWEL_EFFECT_HP", _selectedJewel.getJewel().totalEffect.hpK);
            }

            // Both buttons are enabled for any selected jewel; only the max-level case below turns
            // power-up off again.
            ViewMgr.setButtonEnabled(mUnequipBtn.button, true);
            ViewMgr.setButtonEnabled(mPowerUpBtn.button, true);

            if (jewel.power >= 500)
            {
                if (jewel.canLevelUpStar())
                {
                    ViewMgr.setButtonLabel(mPowerUpBtn.button, LangManager.inst.getText("JEWEL_POWERUP_BTN_RANK_UP"));
                } else
                {
                    ViewMgr.setButtonEnabled(mPowerUpBtn.button, false);
                    ViewMgr.setButtonLabel(mPowerUpBtn.button, LangManager.inst.getText("JEWEL_POWERUP_BTN_RANK_UP_MAX_LEVEL"));
                }
            }
            else
            {
                ViewMgr.setButtonLabel(mPowerUpBtn.button, LangManager.inst.getText("JEWEL_POWERUP_BTN_POWER_UP"));
            }
        }
    }

    private void onEquipClick(ComJewelEntity entity)
    {
        // An empty slot gives a null jewel, which clears the panel.
        flushSelectedJewel(entity.getJewel());
    }

    protected override void OnStarted()
    {
        // Each inventory cell is a ComJewelListItem sized 130.
        this.mScrollView.scrollDelegate = new ModelListScrollDelegate<BeanJewel, ComJewelListItem>(GameUser.inst.modelMonster.inventoryJewelList, 130f, this);

        // _bean is still null here, so a non-null current monster always triggers the first
        // flushData.
        setCurrentMonster(GameData.getInst().currentBeanMonster);

        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_UNLOCK_JEWEL_SLOT_TITLE");
        ViewMgr.setButtonLabel(mUnequipBtn.button, LangManager.inst.getText("NORMAL_MONSTER_JEWEL_UNEQUIP_BTN"));

        IconMgr.setIconInImage(mCostIcon,(int) GameItemID.GEMS, false, true);

        EventTriggerListener.Get(mUnequipBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(mPowerUpBtn.gameObject).onClick = OnButtonClick;
    }

    /// <summary>
    /// Any filter change refreshes the list; the chosen item's data is not read here.
    /// </summary>
    private void acd(PopupListData obj)
    {
        if (this._ready)
        {
            flushInventoryJewel();
        }
    }
}

/*
 * A Unity screen that powers up the current monster by feeding it up to five of the player's other
 * monsters, at a cost per material. OnStarted lists every owned monster except the current one,
 * sorts them and splits them into rows of five for the scroll grid, then setCurrentMonster runs
 * the first flushData. Picking a monster in the grid (onSelecterClick) or tapping a filled slot
 * (onMaterialClick) edits _selected, and flushMaterials redraws the slots, cost and the power
 * preview, which is capped at 500. Confirm checks the balance, and onConfirmCallback may show one
 * warning before doPowerup spends the cost, starts the animation screen and closes this one.
 */
using System.Collections.Generic;
using PB;
using UnityEngine;
using System;
public class UIMonsterPowerup : BaseUIMonsterPowerupView, IBackground,IUniqueLayer
{
    private ComMonsterTopBar _topbar;

	public void onAppear(){
		base.gameObject.SetActive (true);
	}
	public void onDisappear() {
		base.gameObject.SetActive (false);
	}
    /// <summary>
    /// The monster being powered up. setCurrentMonster only calls flushData when this reference
    /// changes.
    /// </summary>
    private BeanMonster _bean;
    private ComMonsterCard _target;
    /// <summary>
    /// Five slot cards, one per material container. Slot i shows _selected[i].
    /// </summary>
    private List<ComMonsterCard> _materials;
    /// <summary>
    /// Chosen materials in pick order. The list length is kept at or below _materials.Count by
    /// onSelecterClick.
    /// </summary>
    private List<BeanMonster> _selected;

    private List<BeanMonster> _list;
    /// <summary>
    /// Rows of at most five monsters that back the scroll grid. The delegate holds this same list
    /// instance, so filling it later in OnStarted is what the grid shows.
    /// </summary>
    private List<List<BeanMonster>> _groups;

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar> (this.transform,null);

		EventTriggerListener.Get (_topbar.backBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(mBtnHelp.button.gameObject).onClick = OnButtonClick;
        
        // The slots are built once. flushData repeats this guard, so whichever runs first builds
        // them and a reopen does not add a second set.
        if (_target == null)
        {
            _target = ViewMgr.addComponentToContainer<ComMonsterCard>(mTargetContainer, null);

            _materials = new List<ComMonsterCard>();
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer1.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer2.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer3.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer4.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer5.transform.Find("container"), null));

            _selected = new List<BeanMonster>();
        }
        ComTutorialName.setName(mConfirmBtn.gameObject, "_monsterPowerup_confirm_", true);
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == _topbar.backBtn.gameObject)
        {
            ViewMgr.Close<UIMonsterPowerup>();
        }
        else if (go == mConfirmBtn.gameObject)
        {
            // Only the first cost entry for the target's star is checked, multiplied by the
            // material count. For example, 100 per material with three picked needs 300.
            PropertyItemBean bean = GamePropertyPool.inst.beanData.configMonsterEatXP.getEatCost(_bean.star)[0];
            if (GameUser.inst.property.getCount(bean.id) >= bean.count * _selected.Count)
            {
                UIInfoPanel.show(LangManager.inst.getText("POWER_UP_CONFIRM_PANEL_TITLE"),
                LangManager.inst.getText("POWER_UP_CONFIRM_PANEL_DESC"),
                LangManager.inst.getText("POWER_UP_CONFIRM_OK_LABEL"),
                onConfirmCallback,
                false, null,
                LangManager.inst.getText("POWER_UP_CONFIRM_CANCEL_LABEL")
                );
            }
            else
            {
                UIInfoPanel.show(LangManager.inst.getText("NO_GOLD_TITLE"),
                LangManager.inst.getText("NO_GOLD_DESC"),
                LangManager.inst.getText("BTN_GO_TO_SHOP"),
                gotoShop,
                false, null,
                LangManager.inst.getText("BTN_CANCEL")
                );
            }
        }else if(go==mBtnHelp.button.gameObject){
            UIInfoPanel.show(LangManager.inst.getText("POWER_UP_HELP_PANEL_TITLE"),
            LangManager.inst.getText("POWER_UP_HELP_PANEL_DESC"),
            LangManager.inst.getText("POWER_UP_HELP_OK_LABEL"));
        }
    }

    private void gotoShop()
    {
        // The gold tab index is set before opening so the shop starts on that tab.
        UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)ItemID.GOLD);
        ViewMgr.Open<UINormalShop>();
    }

    private void onConfirmCallback()
    {
        // Warns when fewer than three monsters would be left. For example, 4 owned with 2 picked
        // leaves 2, so the warning shows, and doPowerup runs only if the player confirms it.
        if (GameUser.inst.modelMonster.allMap.Count - _selected.Count < 3)
        {
            RpcProxyDelegator.getInst().delayCall(0.01f, delegate(){
                UIInfoPanel.show(LangManager.inst.getText("CAN_NOT_PLAY_BATTLE_TITLE"),
                LangManager.inst.getText("CAN_NOT_PLAY_BATTLE_DESC"),
                LangManager.inst.getText("BTN_CONFIRM"),
                doPowerup, false, null,
                LangManager.inst.getText("BTN_CANCEL")
                );
            });
            // Returning here means at most one warning panel appears per confirm.
            return;
        }

        bool showConfirm = false;
        // Any picked monster in the battle team is enough to show the team warning.
        for (int i = 0; i < _selected.Count; i++)
        {
            if (GameUser.inst.modelMonster.isInBattleTeam(_selected[i].id))
            {
                showConfirm = true;
            }
        }

        if (showConfirm)
        {
            RpcProxyDelegator.getInst().delayCall(0.01f, delegate()
            {
                UIInfoPanel.show(LangManager.inst.getText("MONSTER_IN_TEAM_TITLE"),
                LangManager.inst.getText("MONSTER_IN_TEAM_DESC"),
                LangManager.inst.getText("BTN_CONFIRM"),
                doPowerup, false, null,
                LangManager.inst.getText("BTN_CANCEL")
                );
            });
        }
        else
        {
            doPowerup();
        }
    }

    private void doPowerup()
    {
        // The cost is worked out the same way as in the confirm check and is subtracted from the
        // local balance before the eat call.
        PropertyItemBean bean = GamePropertyPool.inst.beanData.configMonsterEatXP.getEatCost(_bean.star)[0];
        GameUser.inst.property.sub(bean.id, bean.count * _selected.Count, ItemPurpose.POWER_UP);
        // The animation screen gets the same target and the same _selected list, before
        // eatToPowerUp runs.
        ViewMgr.Open<UIAnimPowerup>().powerup(_bean, _selected);

        int[] eatIds = new int[_selected.Count];
        for (int i = 0; i < _selected.Count; i++)
        {
            eatIds[i] = _selected[i].id;

        }
        _bean.eatToPowerUp(eatIds);
        ViewMgr.Close<UIMonsterPowerup>();
    }

    private void onSuccessCallback()
    {
        ViewMgr.Close<UIMonsterPowerup>();
    }

    private void setCurrentMonster(BeanMonster monster)
    {
        // The background is set on every call, even when the monster is unchanged. Its name is
        // "bg_" plus the lower-cased monster type.
        SetBackgroundOverlay("bg_" + monster.configMonster.monsterType.ToLower());
        if (_bean != monster)
        {
            _bean = monster;
            flushData();
        }
    }

    public void flushData()
    {
        if (_target == null)
        {
            _target = ViewMgr.addComponentToContainer<ComMonsterCard>(mTargetContainer, null);

            _materials = new List<ComMonsterCard>();
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer1.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer2.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer3.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer4.transform.Find("container"), null));
            _materials.Add(ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer5.transform.Find("container"), null));

            _selected = new List<BeanMonster>();
        }

        _target.setBeanMonster(_bean);
        float progress = 0;
        if (_bean.power >= 500)
        {
            progress = 1;
        }
        else
        {
            progress = (_bean.power % 100) / 100f;
        }
        flushMaterials();
    }

    private void flushMaterials()
    {
        List<PropertyItemBean> eat = GamePropertyPool.inst.beanData.configMonsterEatXP.getEatCost(_bean.star);
        int i;
        for (i = 0; i < eat.Count; i++)
        {
            // Only the gold cost entry sets the gold label, and that matches the icon set to
            // gold in OnStarted. If no entry is gold, the label keeps its old value.
            if (eat[i].id == (int)ItemID.GOLD)
            {
                mCostNumTxt.text = (eat[i].count * _selected.Count).ToString();
                break;
            }
        }


        // The preview starts from the current power and adds the XP each picked material gives for
        // this target's star.
        int aftereat = _bean.power;
        for (i = 0; i < _materials.Count; i++)
        {
            if (i < _selected.Count)
            {
                _materials[i].gameObject.SetActive(true);
                _materials[i].setBeanMonster(_selected[i], onMaterialClick);

                aftereat += GamePropertyPool.inst.beanData.configMonsterEatXP.getXP(_bean.star, _selected[i].star);
            }
            else
            {
                // Unused slots are hidden and cleared, so a removed material does not stay
                // visible.
                _materials[i].gameObject.SetActive(false);
                _materials[i].setBeanMonster(null);
            }
        }

        // With the cap, level runs from 0 to 5. For example, 340 gives level 3 and 40%. 500 is
        // shown as 100% rather than as 0%, which is what the modulo would give.
        aftereat = Mathf.Min(aftereat, 500);
        int level = aftereat / 100;

        IconMgr.setIconInImage(mPowerIcon, IconMgr.getMonsterPowerIcon(level));

        float progress = 0;
        if (aftereat == 500)
        {
            progress = 1;
        }
        else
        {
            progress = (aftereat % 100) / 100f;
        }
        mAfterProgressTxt.text = progress*100+"%";
        mAfterProgress.value = progress;

        // Confirm stays disabled until at least one material is picked.
        ViewMgr.setButtonEnabled(mConfirmBtn, _selected.Count > 0);

        // The grid cells are refreshed so their cards redraw after the selection changes.
        mScrollView.RefreshCells();
    }

    public void onSelecterClick(ComMonsterCard item)
    {
        // Monsters the target cannot eat are rejected before the selection is touched, including
        // when the player is trying to deselect one.
        if (!_bean.canEatToPowerUp(item.bean.id))
        {
            UIInfoPanel.show(LangManager.inst.getText("POWER_UP_FAIL_PANEL_TITLE"),
			LangManager.inst.getText("POWER_UP_FAIL_PANEL_DESC"),
			LangManager.inst.getText("POWER_UP_FAIL_OK_LABEL"));
            return;
        }

        // A selected card toggles off, which removes it from the slots.
        if (item.isSelected)
        {
            _selected.Remove(item.bean);
            flushMaterials();
        }
        else
        {
            // When all five slots are full, the click is ignored without a message.
            if (_selected.Count < _materials.Count)
            {
                // The sum covers only the materials already picked, not the new one. For example,
                // power 450 allows a first material, but if that brings the total to 530, the next
                // pick shows the waste panel.
                int amount = _bean.power;
                for (int i = 0; i < _selected.Count; i++)
                {
                    amount += GamePropertyPool.inst.beanData.configMonsterEatXP.getXP(_bean.star, _selected[i].star);
                }

                if (amount >= 500)
                {
                    UIInfoPanel.show(LangManager.inst.getText("MONSTER_POWERUP_WASTE_TITLE"),
                    LangManager.inst.getText("MONSTER_POWERUP_WASTE_CONTENT"),
                    LangManager.inst.getText("BTN_OK"));
                    return;
                }

                _selected.Add(item.bean);
                flushMaterials();
            }
        }
    }

    private void onMaterialClick(ComMonsterCard item)
    {
        BeanMonster bean = item.bean;
        // Empty slots have a null bean, so tapping one does nothing.
        if (bean != null)
        {
            _selected.Remove(bean);
            flushMaterials();
        }
    }

    protected override void OnStarted()
    {
        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_POWERUP_TITLE");
        mSelectedNameTxt.text = LangManager.inst.getText("NORMAL_MONSTER_POWERUP_LEFT_TITLE");
        mSelecterTitleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_POWERUP_RIGHT_TITLE");
        mTxtPowerUp.text = LangManager.inst.getText("NORMAL_MONSTER_POWERUP_POWERUP_LEVEL");

        // The cost icon is always gold, and flushMaterials only updates the label from a gold cost
        // entry.
        IconMgr.setIconInImage(mCostIcon, (int)ItemID.GOLD, false);
        mCostNumTxt.text = "0";

        _list = new List<BeanMonster>();

        _groups = new List<List<BeanMonster>>();
        mScrollView.scrollDelegate = new global::ModelListScrollDelegate<List<BeanMonster>, ComMonsterGroupInPowerup>(_groups, 205, this);

        BeanMonster monster = null;
        foreach (var item in GameUser.inst.modelMonster.allMap.Values)
        {
            monster = item;
            if (monster == GameData.getInst().currentBeanMonster)
            {
                continue;
            }
            _list.Add(monster);
        }
        _list.Sort(sortByRank);

        for (int i = 0; i < _list.Count; i++)
        {
            // A new row starts every fifth monster. For example, 12 monsters give rows of 5, 5 and
            // 2.
            if (i % 5 == 0)
            {
                _groups.Add(new List<BeanMonster>(5));
            }
            _groups[_groups.Count - 1].Add(_list[i]);
        }

        // _bean is still null at this point, so this call always runs the first flushData.
        setCurrentMonster(GameData.getInst().currentBeanMonster);
    }

    public BeanMonster getTargetBean()
    {
        return _bean;
    }

    public List<BeanMonster> getMaterils()
    {
        // Returns the live selection list rather than a copy, so changes made by a caller change
        // this screen's selection.
        return _selected;
    }

    /// <summary>
    /// Builds an ascending comparison and then negates it, so the list runs in descending order.
    /// Monsters that can be eaten come first, then higher star, level, powerLevel, attack, hp and
    /// finally id. For example, a 5-star monster sorts before a 3-star one when both can be eaten.
    /// </summary>
    private int sortByRank(BeanMonster item1, BeanMonster item2)
    {
        int rst;
        BeanMonster d1 = item1 ;
        BeanMonster d2 = item2 ;

        if (d1.canBeEatToPowerUP() && !d2.canBeEatToPowerUP())
        {
            rst = 1;
        }
        else if (!d1.canBeEatToPowerUP() && d2.canBeEatToPowerUP())
        {
            rst = -1;
        }
        else if (d1.star > d2.star)
        {
            rst = 1;
        }
        else if (d1.star < d2.star)
        {
            rst = -1;
        }
        else if (d1.level > d2.level)
        {
            rst = 1;
        }
        else if (d1.level < d2.level)
        {
            rst = -1;
        }
        else if (d1.powerLevel > d2.powerLevel)
        {
            rst = 1;
        }
        else if (d1.powerLevel < d2.powerLevel)
        {
            rst = -1;
        }
        else if (d1.attack > d2.attack)
        {
            rst = 1;
        }
        else if (d1.attack < d2.attack)
        {
            rst = -1;
        }
        else if (d1.hp > d2.hp)
        {
            rst = 1;
        }
        else if (d1.hp < d2.hp)
        {
            rst = -1;
        }
        else if (d1.id > d2.id)
        {
            rst = 1;
        }
        else if (d1.id < d2.id)
        {
            rst = -1;
        }
        else
        {
            rst = 0;
        }
        rst *= -1;

        return rst;
    }
}

/*
 * Screen for raising a chosen monster's limit by using up another owned monster as material.
 * OnStarted takes the target from shared game data, gathers every other owned monster, sorts
 * usable materials first and splits them into rows of five for the scroll view. Clicking a card
 * either toggles the material slot or reports that it can't be used. Confirm checks the material
 * and the player's currency, asks for confirmation, may warn once more, and then doBreakLimit
 * applies the change and opens the animation screen. OnStarted uses _topbar and _material before
 * flushData's null check, so it relies on OnOpened having already created them.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;

public class UIMonsterBreakLimit : BaseUIMonsterBreakLimitView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    /// <summary>
    /// The monster being upgraded. It is read from GameData.getInst().currentBeanMonster in
    /// OnStarted.
    /// </summary>
    private BeanMonster _bean;//当选择精灵
    private ComMonsterCard _target;

    /// <summary>
    /// Card for the chosen material. Its bean is null while nothing is picked, and the code enables
    /// the confirm button only while this card holds a monster.
    /// </summary>
    private ComMonsterCard _material;
    /// <summary>
    /// Every owned monster except _bean, sorted by sortByRank.
    /// </summary>
    private List<BeanMonster> _list;
    /// <summary>
    /// _list split into rows of at most five; the scroll view reads this list.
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

	protected override void OnCreated() {
		base.OnCreated();
	}

	protected override void OnOpened() {
		base.OnOpened();

		// The top bar is added on every open, and its back button is routed to OnButtonClick.
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform, null);
		EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
		// The cards are created only once; flushData repeats this same guard.
		if(_target == null) {
			_target = ViewMgr.addComponentToContainer<ComMonsterCard>(mTargetContainer, null);
			_material = ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer, null);
		}
	}

    protected override void OnButtonClick(GameObject go)
    {
        //返回按钮
        if (go == _topbar.backBtn.gameObject)
        {
            ViewMgr.Close<UIMonsterBreakLimit>();
        }
        else if(go == mConfirmBtn.gameObject)
        {
            // The do/while(false) lets each failed check leave with break, so the confirmation
            // panel is never shown.
            do {
                // 进化原料是否符合要求
                if (!_bean.canEatToEvolve(_material.bean.id ) )
                {
                    UIInfoPanel.show(LangManager.inst.getText("BREAK_LIMIT_FAIL_TITLE"),
                        LangManager.inst.getText("BREAK_LIMIT_FAIL_DESC"),
                        LangManager.inst.getText("BREAK_LIMIT_FAIL_OK_LABEL"));
                    break;
                }

                // 是否有足够的金币
                PropertyItemBean bean = GamePropertyPool.inst.beanData.configMonsterEatXP.getEat6StarEvolveCost();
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

                // Both checks passed; onConfirmCallback runs only if the player accepts this
                // panel.
                UIInfoPanel.show(LangManager.inst.getText("BREAK_LIMIT_CONFIRM_PANEL_TITLE"),
                    LangManager.inst.getText("BREAK_LIMIT_CONFIRM_PANEL_DESC" ),
                    LangManager.inst.getText("BREAK_LIMIT_CONFIRM_OK_LABEL"),
                    onConfirmCallback,
                    false,
                    null,
                    LangManager.inst.getText("BREAK_LIMIT_CONFIRM_CANCEL_LABEL"));

            }while(false);
        }
    }

    void gotoShop() {
        // Opens the shop on the tab for icon type 2, the same icon shown for the cost in
        // OnStarted.
        UINormalShop.defaultTabIndex = IconMgr.getTabIndex(2);
        ViewMgr.Open<UINormalShop>();
    }

    void onConfirmCallback() {
        // allMap.Count - 1 is the number of monsters left once the material is consumed. For
        // example, with 3 owned monsters 2 remain, which is below 3, so a warning is shown. Its
        // confirm button still calls doBreakLimit.
        if ( GameUser.inst.modelMonster.allMap.Count - 1 < 3) {
            // The warning opens after a 0.01 second delay instead of at once.
            RpcProxyDelegator.getInst().delayCall(0.01f, delegate() {
                UIInfoPanel.show(LangManager.inst.getText("CAN_NOT_PLAY_BATTLE_TITLE"),
                                 LangManager.inst.getText("CAN_NOT_PLAY_BATTLE_DESC" ),
                                 LangManager.inst.getText("BTN_CONFIRM"),
                                 doBreakLimit,
                                 false,
                                 null,
                                 LangManager.inst.getText("BTN_CANCEL"));
                
            });
            return;
        }

        // 如果突破上限精灵的精灵是上阵的精灵
        bool inList = false;
        // Reached only when the monster-count check passed, so the player sees at most one
        // warning. A material in the battle team gets its own warning, whose confirm also calls
        // doBreakLimit.
        if (GameUser.inst.modelMonster.isInBattleTeam(_material.bean.id)) {
            inList = true;
        }

        if (inList) {
                        RpcProxyDelegator.getInst().delayCall(0.01f, delegate() {
                UIInfoPanel.show(LangManager.inst.getText("MONSTER_IN_TEAM_TITLE"),
                                 LangManager.inst.getText("MONSTER_IN_TEAM_DESC" ),
                                 LangManager.inst.getText("BTN_CONFIRM"),
                                 doBreakLimit,
                                 false,
                                 null,
                                 LangManager.inst.getText("BTN_CANCEL"));
            });
        } else {
            doBreakLimit();
        }
    }

    void doBreakLimit() {
        // don't use _bean.star
        int origRankTotal = _bean.maxLimitLevel;
        _bean.eatToEvolve(_material.bean.id);
        do {
            UIAnimTranscend uiAnimTranscend = ViewMgr.Open<UIAnimTranscend>();
            uiAnimTranscend.transcend(_bean, _material.bean, origRankTotal);
        }while(false);
        // The animation screen is opened first, and then this screen closes.
        ViewMgr.Close<UIMonsterBreakLimit>();
    }

    protected override void OnStarted()
    {
        _bean = GameData.getInst().currentBeanMonster;

        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_BREAK_LIMIT_TITLE");

        mSelectedNameTxt.text = LangManager.inst.getText("NORMAL_MONSTER_BREAK_LIMIT_LEFT_TITLE");

        mLabel1.text = LangManager.inst.getText("NORMAL_MONSTER_BREAK_LIMIT_LEFT_LABEL1");
        mLabel2.text = LangManager.inst.getText("NORMAL_MONSTER_BREAK_LIMIT_LEFT_LABEL2");
        mLabel3.text = LangManager.inst.getText("NORMAL_MONSTER_BREAK_LIMIT_LEFT_LABEL3");

        mSelecterTitleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_BREAK_LIMIT_RIGHT_TITLE");
        mLabelTxt.text = LangManager.inst.getText("NORMAL_MONSTER_BREAK_LIMIT_START_BTN_LABEL");
        // The cost shows 0 until a material is picked.
        mCostNumTxt.text = "0";

        IconMgr.setIconInImage(mCostIcon, 2);

        // Each start clears the material slot and disables confirm.
        _material.setBeanMonster(null);
        ViewMgr.setButtonEnabled(mConfirmBtn, false);

        _list = new List<BeanMonster>();
        _groups = new List<List<BeanMonster>>();
        // The delegate receives the _groups list itself, so the rows added below are shown when
        // flushData calls RefreshCells.
        mScrollView.scrollDelegate = new ModelListScrollDelegate<List<BeanMonster>, ComMonsterGroupInBreaklimit>(_groups, 205, this);
        foreach ( BeanMonster item in GameUser.inst.modelMonster.allMap.Values)
        {
            // The target is skipped so it can never be offered as its own material.
            if (item == _bean)
            {
                continue;
            }
            _list.Add(item);
        }
        // Sorting happens before chunking, so the rows follow the sorted order.
        _list.Sort(sortByRank);
        for (int i = 0; i < _list.Count; i++)
        {
            // Each index that is a multiple of five starts a new row. For example, 12 monsters
            // give rows of 5, 5 and 2.
            if (i % 5 == 0)
            {
                _groups.Add(new List<BeanMonster>(5));
            }
            _groups[_groups.Count - 1].Add(_list[i]);
        }

        // The background key is the monster type in lower case; for example, type "Fire" gives
        // "bg_fire".
        SetBackgroundOverlay("bg_" + _bean.configMonster.monsterType.ToLower() );

        flushData();
    }

    /** 
     * @Description: 获取选中精灵
     * @param {BeanMonster} 
     * @return: 
     */
    public BeanMonster getTargetBean()
    {
        return _bean;
    }

    public BeanMonster getMaterilBean()
    {
        return _material.bean;
    }

    /** 
     * @Description: 刷新rootPanel数据
     * @param {BeanMonster} 
     * @return: 
     */
    public void flushData()
    {
        if (_target == null)
        {
            _target = ViewMgr.addComponentToContainer<ComMonsterCard>(mTargetContainer, null);
            _material = ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer, null);
        }
        _target.setBeanMonster(_bean);

        flushSelecter();
    }

    /** 
     * @Description: 刷新数据
     * @param {BeanMonster} 
     * @return: 
     */
    private void flushSelecter()
    {
        mScrollView.RefreshCells();
    }

    /** 
     * @Description: select精灵点击
     * @param {ComMonsterCard} 
     * @return: 
     */
    public void onSelecterClick(ComMonsterCard item)
    {
        // Clicking the card that is already the material deselects it.
        if (item.bean == _material.bean)
        {
            onMaterialClick(item);
        }
        else if (_bean.canEatToEvolve(item.bean.id))
        {
            //设置左边精灵信息,影藏添加,添加选中icon
            _material.setBeanMonster(item.bean, onMaterialClick);

            ViewMgr.setButtonEnabled(mConfirmBtn, true);
            // The cost text shows the configured item count for this upgrade.
            mCostNumTxt.text = GamePropertyPool.inst.beanData.configMonsterEatXP.getEat6StarEvolveCost().count + "";
        }
        else {
            UIInfoPanel.show(LangManager.inst.getText("BREAK_LIMIT_FAIL_TITLE"),
                LangManager.inst.getText("BREAK_LIMIT_FAIL_DESC"),
                LangManager.inst.getText("BREAK_LIMIT_FAIL_OK_LABEL"));
        }
        // Runs in every branch, so the rows redraw after any click.
        flushSelecter();
    }

    /** 
     * @Description: 左边方块的按钮
     * @param {ComMonsterCard} 
     * @return: 
     */
    void onMaterialClick(ComMonsterCard item)
    {
        BeanMonster target = _material.bean;
        // Does nothing when no material is selected.
        if (target != null)
        {
            //清空引用
            _material.setBeanMonster(null);

            ViewMgr.setButtonEnabled(mConfirmBtn, false);
            mCostNumTxt.text = "0";
        }
    }

    /** 
     * @Description: 根据rank排序
     * @param list
     * @param {List<BeanMonster>} 
     * @return: 
     */
    int sortByRank( BeanMonster item1, BeanMonster item2)
    {
        // ret stays 0 only when every compared field ties.
        int ret = 0;

        BeanMonster beanA = item1;
        BeanMonster beanB = item2;

        // 精灵等级从高到低
        if ( ( _bean.canEatToEvolve(beanA.id ) ) && !( _bean.canEatToEvolve(beanB.id ) ) )
        {
            ret = 1;
        }
        else if (!(_bean.canEatToEvolve(beanA.id)) && (_bean.canEatToEvolve(beanB.id)))
        {
            ret = -1;
        }
        else if (beanA.star > beanB.star)
        {
            ret = 1;
        }
        else if (beanA.star < beanB.star)
        {
            ret = -1;
        }
        else if (beanA.level > beanB.level)
        {
            ret = 1;
        }
        else if (beanA.level < beanB.level)
        {
            ret = -1;
        }
        else if (beanA.powerLevel > beanB.powerLevel)
        {
            ret = 1;
        }
        else if (beanA.powerLevel < beanB.powerLevel)
        {
            ret = -1;
        }
        // 精灵攻击力从高到低
        else if (beanA.attack > beanB.attack)
        {
            ret = 1;
        }
        else if (beanA.attack < beanB.attack)
        {
            ret = -1;
        }
        // 精灵血量从高到低
        else if (beanA.hp > beanB.hp)
        {
            ret = 1;
        }
        else if (beanA.hp < beanB.hp)
        {
            ret = -1;
        }

        // assume id never same
        // 精灵id从高到低
        else if (beanA.id > beanB.id)
        {
            ret = 1;
        }
        else if (beanA.id < beanB.id)
        {
            ret = -1;
        }

        // Negating the result turns the ascending order into descending, so List.Sort puts the
        // highest-ranked monster first. For example, if A is usable and B is not, ret is 1,
        // becomes -1, and A is placed before B.
        ret = -ret;

        return ret;
    }
}

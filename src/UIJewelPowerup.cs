/*
 * Screen for powering up one jewel by feeding it other jewels. setCurrentJewel fills the target
 * display and the inventory list, onSelecterClick moves list items into up to five material slots,
 * and flushMaterials recomputes the gold cost and projected level from that selection. Power is
 * read as 100 points per level capped at 500, so the level is power/100 and the bar shows the
 * remainder. Confirming checks the first eat-cost item and asks for confirmation; it then deducts
 * the cost, opens the animation view, feeds each selected jewel and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using System.Collections.Generic;

public class UIJewelPowerup : BaseUIJewelPowerupView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    private ComJewelEntity _target;
    /// <summary>
    /// Five material slots, built once; a null list means neither the slots nor _selected exist
    /// yet.
    /// </summary>
    private List<ComJewelEntity> _materials;
    private BeanJewel _jewel;
    /// <summary>
    /// Jewels chosen as materials, in click order; entry i fills material slot i.
    /// </summary>
    private List<BeanJewel> _selected;
    
    /// <summary>
    /// Backing list shared with the scroll delegate created in OnCreated, so it is cleared and
    /// refilled in place rather than replaced.
    /// </summary>
    private List<BeanJewel> _inventory;
    /// <summary>
    /// When true, sortJewel negates its result, turning ascending order into descending.
    /// </summary>
    private bool _reverse;
    
    public UIJewelPowerup()
    {
        _inventory = new List<BeanJewel>();
    }
    
    public void onAppear()
    {
        this.gameObject.SetActive(true);
    }
    
    public void onDisappear()
    {
        this.gameObject.SetActive(false);
    }
    
    protected override void OnCreated()
    {
        base.OnCreated();
        this.mScrollView.scrollDelegate = new ModelListScrollDelegate<BeanJewel, ComJewelPowerupListItem>(_inventory, 130f, this);
    }
    
    protected override void OnOpened()
    {
        base.OnOpened();
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform, null);
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(this.mOrderBtn.gameObject).onClick = OnButtonClick;
        
        // flushData holds the same lazy build, so whichever of the two runs first creates the
        // target and the five material slots and the other skips it.
        if(_materials == null) {
            _target = ViewMgr.addComponentToContainer<ComJewelEntity>(this.mTargetContainer);
            _materials = new List<ComJewelEntity>();
            for(int i = 0; i < 5; i ++) {
                _materials.Add(ViewMgr.addComponentToContainer<ComJewelEntity>(this.mMaterialContainer));
            }
            _selected = new List<BeanJewel>();
        }
    }
    
    /// <summary>
    /// Flips the sort direction, turns the order button's arrow (0 degrees when reversed, 180
    /// otherwise) and rebuilds the list in the new order.
    /// </summary>
    private void reverse() {
        _reverse = !_reverse;
        if(_reverse) {
            this.mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0, 0, 0);
        } else {
            this.mOrderBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0, 0, 180);
        }
        flushSelecter();
    }
    
    protected override void OnButtonClick(GameObject go)
    {
        if(go == _topbar.backBtn.gameObject) {
            //back
            ViewMgr.Close<UIJewelPowerup>();
        } else if(go == this.mConfirmBtn.gameObject) {
            
            // Only the first eat-cost entry for the target's star is checked, and the price scales
            // with the material count: a count of 100 and three materials needs at least 300
            // owned.
            PropertyItemBean item = GamePropertyPool.inst.beanData.configJewelEatXP.getEatCost(_jewel.star)[0];
            if(GameUser.inst.property.getCount(item.id) >= item.count*_selected.Count) {
                UIInfoPanel.show(LangManager.inst.getText("JEWEL_POWER_UP_CONFIRM_PANEL_TITLE"), LangManager.inst.getText("JEWEL_POWER_UP_CONFIRM_PANEL_DESC"),
                                 LangManager.inst.getText("JEWEL_POWER_UP_CONFIRM_OK_LABEL"), onConfirmCallback,false, null,
                                 LangManager.inst.getText("JEWEL_POWER_UP_CONFIRM_CANCEL_LABEL"));
            } else {
                UIInfoPanel.show(LangManager.inst.getText("NO_GOLD_TITLE"), LangManager.inst.getText("NO_GOLD_DESC"), LangManager.inst.getText("BTN_GO_TO_SHOP"), gotoShop, false, null, LangManager.inst.getText("BTN_CANCEL"));
            }
            
            
            
            
        } else if(go == this.mOrderBtn.gameObject) {
            reverse();
        }
    }
    
    private void gotoShop() {
        // Opens the shop on the tab that holds gold.
        UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)ItemID.GOLD);
        ViewMgr.Open<UINormalShop>();
    }

    
    private void onConfirmCallback() {
        // The cost is deducted first, then the animation view receives the jewel and the selection
        // before the jewels are fed, and the screen closes last.
        PropertyItemBean item = GamePropertyPool.inst.beanData.configJewelEatXP.getEatCost(_jewel.star)[0];
        GameUser.inst.property.sub(item.id, item.count*_selected.Count, ItemPurpose.POWER_UP);

        ViewMgr.Open<UIAnimJewelPowerup>().powerup(_jewel, _selected);
        for(int i = 0; i < _selected.Count; i ++) {
            _jewel.eatToPowerUp(_selected[i].id);
        }
        ViewMgr.Close<UIJewelPowerup>();
    }
    
    /// <summary>
    /// A repeated call with the same jewel does nothing. Otherwise everything is redrawn, then
    /// reverse() flips the order and rebuilds the list again; on the first call _reverse goes from
    /// false to true, so the list starts in descending order.
    /// </summary>
    public void setCurrentJewel(BeanJewel jewel) {
        if(_jewel != jewel) {
            _jewel = jewel;
            flushData();
            reverse();
        }
    }
    
    public void flushData(){
        
        if(_materials == null) {
            _target = ViewMgr.addComponentToContainer<ComJewelEntity>(this.mTargetContainer);
            _materials = new List<ComJewelEntity>();
            for(int i = 0; i < 5; i ++) {
                _materials.Add(ViewMgr.addComponentToContainer<ComJewelEntity>(this.mMaterialContainer));
            }
            _selected = new List<BeanJewel>();
        }
        
        _target.setJewel(_jewel);

        
        // Progress within the current level: power 237 gives 0.37, shown as 37%, and 500 or more
        // shows a full bar.
        float normalProgress = 0;
        if(_jewel.power >= 500){
            normalProgress = 1F;
        }else{
            normalProgress = _jewel.power % 100 / 100F;
        }

        
        mNameTxt.text = LangManager.inst.getText("ITEM_NAME_"+_jewel.typeId);

        // Attack jewels use all three effect labels, showing critical rate and damage as the K
        // factor times 100 with a percent sign. Defense jewels hide the first label and reuse the
        // other two for defense and HP; any other type leaves the labels as they were.
        if(_jewel.type == (int)PB.JewelType.ATTACK) {
            mEffectLabel1.gameObject.SetActive(true);
            mEffectLabel1.text = LangManager.inst.getText("JEWEL_EFFECT_ATTACK", _jewel.totalEffect.attackK);
            mEffectLabel2.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_RATE", (_jewel.totalEffect.criticalChanceK*100) + "%");
            mEffectLabel3.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_HIT", (_jewel.totalEffect.criticalDamageK*100) + "%");
        } else if(_jewel.type == (int)PB.JewelType.DEFENSE) {
            mEffectLabel1.gameObject.SetActive(false);
            mEffectLabel2.text = LangManager.inst.getText("JEWEL_EFFECT_DEFENSE", _jewel.totalEffect.defenseK);
            mEffectLabel3.text = LangManager.inst.getText("JEWEL_EFFECT_HP", _jewel.totalEffect.hpK);
        }
        
        
        mCurrentProgressTxt.text = normalProgress*100 + "%";
        mCurrentProgress.value = normalProgress;
        
        mCurrentLv.text = _jewel.powerLevel.ToString();
        IconMgr.setIconInImage(mCurrentIcon, IconMgr.getMonsterPowerIcon(_jewel.powerLevel), true, true);
        
        flushSelecter();
        flushMaterials();
    }
    
    private void flushSelecter() {
        // The count label counts every owned jewel, but the list leaves out jewels that cannot be
        // eaten as well as the target itself.
        SortedDictionary<int, BeanJewel> jewelDic = GameUser.inst.modelMonster.inventoryJewel;
        
        
        mCountTxt.text = jewelDic.Count + "/" + GameUser.inst.modelMonster.jewelCapacity;
        
        _inventory.Clear();
        foreach(BeanJewel jewel in jewelDic.Values) {
            if(!jewel.canEatToPowerUp() || jewel == this._jewel) continue;
            _inventory.Add(jewel);
        }
        
        _inventory.Sort(sortJewel);
        mScrollView.RefreshCells();
    }
    
    /// <summary>
    /// Ascending by star, then power, then id, so two distinct ids never tie; _reverse makes it
    /// descending.
    /// </summary>
    private int sortJewel(BeanJewel j1, BeanJewel j2) {
        int result = 0;
        if(j1.star > j2.star) {
            result = 1;
        } else if(j1.star < j2.star) {
            result = -1;
        } else if(j1.power > j2.power) {
            result = 1;
        } else if(j1.power < j2.power) {
            result = -1;
        } else if(j1.id > j2.id) {
            result = 1;
        } else if(j1.id < j2.id) {
            result = -1;
        } else {
            result = 0;
        }
        
        if(_reverse) {
            result = -result;
        }
        
        return result;
    }
    
    private void flushMaterials() {
        // The cost label takes the first gold entry times the number of selected materials; with
        // no gold entry it keeps its previous text.
        List<PropertyItemBean> eat_costBean = GamePropertyPool.inst.beanData.configJewelEatXP.getEatCost(_jewel.star);
        
        for(int i = 0; i <eat_costBean.Count; i ++) {
            if(eat_costBean[i].id == (int)PropertyType.GOLD) {
                mCostNumTxt.text = (eat_costBean[i].count*_selected.Count).ToString();
                break;
            }
        }
        
        // Projected power is the current power plus the configured XP of each selected material
        // against the target's star, clamped to 500. For example, 230 + 80 + 80 = 390 gives level
        // 3 and 90%.
        int xp = _jewel.power;
        for(int i = 0; i < _materials.Count; i ++) {
            if(i < _selected.Count) {
                _materials[i].setJewel(_selected[i]);
                xp += GamePropertyPool.inst.beanData.configJewelEatXP.getXP(_jewel.star, _selected[i].star);
            } else {
                _materials[i].setJewel(null);
            }
        }
        xp = Mathf.Min(xp, 500);
        
        int level = xp/100;
        mAfterLv.text = level.ToString();
        IconMgr.setIconInImage(mAfterIcon, IconMgr.getMonsterPowerIcon(level), true, true);
        
        float normalProgress = 0;
        if(xp == 500){
            normalProgress = 1F;
        }else{
            normalProgress = xp % 100/100F;
        }
        
        mAfterProgressTxt.text = normalProgress*100 + "%";
        mAfterProgress.value = normalProgress;
        
        // Confirm is enabled only with at least one material.
        ViewMgr.setButtonEnabled(mConfirmBtn, _selected.Count > 0);
    }
    
    /// <summary>
    /// Deselecting is always allowed. Selecting needs a free slot, and the power from materials
    /// already chosen must stay below 500; the clicked jewel's own XP is not counted. So 450 with
    /// one 60-XP material chosen (510) shows the waste warning, while 450 alone still lets the next
    /// pick through.
    /// </summary>
    public void onSelecterClick(ComJewelPowerupListItem item) {
        if(item.isSelected) {
            item.isSelected = false;
            _selected.Remove(item.getBeanJewel());
            flushMaterials();
        } else {
            if(_selected.Count < this._materials.Count) {
                int xp = _jewel.power;
                for(int i = 0; i < _selected.Count; i ++) {
                    xp += GamePropertyPool.inst.beanData.configJewelEatXP.getXP(_jewel.star, _selected[i].star);
                }
                
                if(xp >= 500) {
                    UIInfoPanel.show(LangManager.inst.getText("JEWEL_POWERUP_WASTE_TITLE"), LangManager.inst.getText("JEWEL_POWERUP_WASTE_CONTENT"), LangManager.inst.getText("BTN_OK"));
                } else {
                    item.isSelected = true;
                    _selected.Add(item.getBeanJewel());
                    flushMaterials();
                }
                

            }
        }
    }
    
    protected override void OnStarted()
    {
        SetBackgroundOverlay ("monsterList_bg");
        
        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_JEWEL_POWERUP_TITLE");
        
        mSelectedNameTxt.text = LangManager.inst.getText("NORMAL_JEWEL_POWERUP_LEFT_TITLE");
        
        mCurrentLabel.text = LangManager.inst.getText("NORMAL_JEWEL_POWERUP_CURRENT_LABEL");
        mAfterLabel.text = LangManager.inst.getText("NORMAL_JEWEL_POWERUP_AFTER_LABEL");
        
        mOrderTxt.text = LangManager.inst.getText("NORMAL_JEWEL_ORDER_LABEL");
        
        IconMgr.setIconInImage(mCostIcon, (int)ItemID.GOLD, false, true);
        // The gold cost shows 0 until flushMaterials runs.
        mCostNumTxt.text = "0";
        mCostLabelTxt.text = LangManager.inst.getText("NORMAL_JEWEL_POWER_UP_COST_LABEL");
        
        mLabelTxt.text = LangManager.inst.getText("NORMAL_JEWEL_POWER_UP_START_BTN_LABEL");
    }
    
    /// <summary>
    /// Reads the jewel from each of the five slots in order, empty slots included, rather than
    /// returning _selected.
    /// </summary>
    public List<BeanJewel> selectedJewel {
        get {
            List<BeanJewel> result = new List<BeanJewel>();
            for(int i = 0; i < _materials.Count; i ++) {
                result.Add(_materials[i].getJewel());
            }
            
            return result;
        }
    }
}

/*
 * Shows one monster's detail screen: a rotatable 3D preview, level, XP, stars, stats and up to
 * five jewel slots, with three tabs (info, upgrade, equip) built as child components. OnStarted
 * builds tabs, stars, slot entities and stat rows, then loads the current monster through
 * setCurrentMonster, which calls flushData. flushData redraws the header and calls
 * flushEquipJewel, which fills the slots, the stats and the selected-jewel panel. Jewel actions
 * (unequip, power up, rank up, equip, swap, slot unlock) change the monster bean and then call one
 * of these refresh methods, so the screen always reflects the bean.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using PB;

/// <summary>
/// Screen view whose widget fields (m-prefixed) come from the base view; _bean is the monster every
/// refresh reads, so nothing may refresh before setCurrentMonster has set it.
/// </summary>
public class UIMonsterDetail : BaseUIMonsterDetailView, IBackground, IUniqueLayer
{

	private GameObject _closeBtn;
	private ComTopResource _resource;

	private BeanMonster _bean;

	/// <summary>
	/// Offscreen renderer for the 3D model, created lazily by changeDemo and destroyed in
	/// OnDestroy.
	/// </summary>
	private ComDemoToRenderTexture _crt;

	private ComMonsterTopBar _topbar;
	private GameButton _powerupBtn;
	private GameButton _feedBtn;
	private GameButton _fuseBtn;
	private GameButton _rankupBtn;
	private GameButton _unlockSlotBtn;
	private GameButton _transcendBtn;


	/// <summary>
	/// Static, so its value is shared by every instance; -1 makes OnStarted select the first tab,
	/// any other value selects the tab whose data equals it.
	/// </summary>
	private static int _lastTab = -1;
	/// <summary>
	/// Slot widgets in slot order: index i shows jewelMap key i + 1, so index 4 is the fifth,
	/// gem-unlocked slot.
	/// </summary>
	private List<ComJewelEntity> _equipedJewel;
	private ComTabButton _currentTab;
	private GameObject _tabEquip;

	/// <summary>
	/// Refreshes before reactivating so a returning screen shows the bean's latest values, then
	/// re-registers the top bar for the tutorial.
	/// </summary>
	public void onAppear()
	{
		flushData();
		gameObject.SetActive(true);
		_topbar.registerTutorialKey();
	}

	public void onDisappear()
	{
		gameObject.SetActive(false);
	}

	private ComMonsterDetailInfo _info;
	private ComMonsterDetailUpgrade _upgrade;
	private ComMonsterDetailEquip _equip;

    protected override void OnCreated()
    {
    	base.OnCreated();
    	// The three tab bodies share mContentContainer; onTabClick keeps exactly one of them
    	// active.
    	_info = ViewMgr.addComponentToContainer<ComMonsterDetailInfo>(mContentContainer);
    	_equip = ViewMgr.addComponentToContainer<ComMonsterDetailEquip>(mContentContainer);
    	_upgrade = ViewMgr.addComponentToContainer<ComMonsterDetailUpgrade>(mContentContainer);
    }

    protected override void OnOpened()
    {
    	base.OnOpened();
    }

    private void onTabClick(GameObject go)
    {
    	// The click arrives on the tab's inner button, so the ComTabButton is found on a parent;
    	// clicking the selected tab again does nothing.
    	ComTabButton tabb = go.GetComponentInParent<ComTabButton>();
    	if (_currentTab == tabb)
    	{
    		return;
    	}
    	if (_currentTab != null)
    	{
    		_currentTab.selected = false;
    	}
    	_currentTab = tabb;
    	_currentTab.selected = true;

    	// Tab data is 1, 2 or 3 as set in OnStarted: info and upgrade show the base-info panel,
    	// equip swaps it for the jewel panel. Only the shown body gets setMonster.
    	switch (((int)_currentTab.data))
    	{
    		case 1:
    			_info.gameObject.SetActive(true);
    			_upgrade.gameObject.SetActive(false);
    			_equip.gameObject.SetActive(false);
    			_info.setMonster(_bean);
    			mBaseInfoContainer.gameObject.SetActive(true);
    			mJewelInfoContainer.gameObject.SetActive(false);
    			break;
    		case 2:
    			_info.gameObject.SetActive(false);
    			_upgrade.gameObject.SetActive(true);
    			_equip.gameObject.SetActive(false);
    			_upgrade.setMonster(_bean);
    			mBaseInfoContainer.gameObject.SetActive(true);
    			mJewelInfoContainer.gameObject.SetActive(false);
    			break;
    		case 3:
    			_info.gameObject.SetActive(false);
    			_upgrade.gameObject.SetActive(false);
    			_equip.gameObject.SetActive(true);
    			_equip.setMonster(_bean);
    			mBaseInfoContainer.gameObject.SetActive(false);
    			mJewelInfoContainer.gameObject.SetActive(true);
    			break;
    	}
    }

    protected override void OnButtonClick(GameObject go)
    {
    	if (go == _topbar.backBtn.gameObject)
    	{
    		ViewMgr.Close<UIMonsterDetail>();
    	}
    	else if (go == mUnequipBtn.gameObject)
    	{
    		// The unequip price depends on the jewel's star; the gems are taken before the jewel
    		// is removed, and flushEquipJewel then redraws the slots and stats.
    		PropertyItemBean cost = UtilJewel.getTakeOffCost(_selectedJewel.getJewel().star);
    		if (GameUser.inst.property.isEnough(cost))
    		{
    			GameUser.inst.property.sub(cost, ItemPurpose.EQUIP);
    			takeoffJewel(_selectedJewel.getJewel());
    			flushEquipJewel();
    		}
    		else
    		{
    			UIInfoPanel.show(LangManager.inst.getText("NO_GEMS_TITLE"), LangManager.inst.getText("NO_GEMS_DESC"), LangManager.inst.getText("BTN_GO_TO_SHOP"), gotoShop, false, null, LangManager.inst.getText("BTN_CANCEL"));
    		}
    	}
    	else if (go == mPowerUpBtn.gameObject)
    	{
    		// Power 500 is the threshold between the two actions: below it the button opens the
    		// power-up screen, at or above it the jewel can only rank up or is at max level.
    		// flushSelectedJewel uses the same test for the button label.
    		if (_selectedJewel.getJewel().power >= 500)
    		{
    			if (_selectedJewel.getJewel().canLevelUpStar())
    			{
    				rankupJewel();
    			}
    			else
    			{
    				UIInfoPanel.show(LangManager.inst.getText("EQUIP_MAX_LEVEL_TITLE"), LangManager.inst.getText("EQUIP_MAX_LEVEL_DESC"), LangManager.inst.getText("BTN_OK"));
    			}
    		}
    		else
    		{
    			ViewMgr.Open<UIJewelPowerup>().setCurrentJewel(_selectedJewel.getJewel());
    		}

    	}
    }
    /// <summary>
    /// Checks funds first and only then asks for confirmation; the cost is taken later in
    /// onRankConfirmCallback.
    /// </summary>
    private void rankupJewel()
    {
    	PropertyItemBean cost = UtilJewel.getRankUpCost(_selectedJewel.getJewel().star);
    	if (GameUser.inst.property.isEnough(cost))
    	{
    		int sameCount = 0;
    		// The count is only shown when the cost is gold. Any other cost id shows 0 in the
    		// text.
    		if (cost.id == (int)ItemID.GOLD)
    		{
    			sameCount += cost.count;
    		}
    		UIInfoPanel.show(LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_PANEL_TITLE"),
    			LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_PANEL_DESC", sameCount), 
    			LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_OK_LABEL"), 
    			onRankConfirmCallback, 
    			false, null, 
    			LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_CANCEL_LABEL"));
    	}
    	else
    	{
    		UIInfoPanel.show(LangManager.inst.getText("NO_GEMS_TITLE"), LangManager.inst.getText("NO_GEMS_DESC"), LangManager.inst.getText("BTN_GO_TO_SHOP"), gotoShop, false, null, LangManager.inst.getText("BTN_CANCEL"));
    	}
    }

    private void onRankConfirmCallback()
    {
    	// Snapshot of id, type and power taken before LevelUpStar changes the jewel, so the
    	// animation panel can show before and after.
    	BeanJewel originJewel = new BeanJewel();
    	originJewel.init(_selectedJewel.getJewel().id, _selectedJewel.getJewel().typeId, _selectedJewel.getJewel().power);

    	// The cost is read while the star is still the old one, matching the price checked in
    	// rankupJewel.
    	PropertyItemBean cost = UtilJewel.getRankUpCost(_selectedJewel.getJewel().star);
    	GameUser.inst.property.sub(cost, ItemPurpose.RANK_UP);
    	// The loading overlay stays up until LevelUpStar invokes the callback, which hides it,
    	// plays the rank-up animation and refreshes the screen.
    	ViewMgr.showLoading();
    	_selectedJewel.getJewel().LevelUpStar(()=>
    	{
    		ViewMgr.hideLoading();
    		UIAnimJewelRankup panel = ViewMgr.Open<UIAnimJewelRankup>();
    		panel.setOriginJewel(originJewel);
    		panel.rankup(_selectedJewel.getJewel());
    		onHint();
    	});
    }

    private void onHint()
    {
    	flushData();
    }

    private void setCurrentMonster(BeanMonster monster)
    {
    	// Model and background are rebuilt only when the monster changes; the data refresh runs
    	// every time.
    	if (_bean != monster)
    	{
    		_bean = monster;
    		changeDemo(_bean.configMonster);
    		SetBackgroundOverlay("bg_" + _bean.configMonster.monsterType.ToLower());
    	}
    	flushData();
    }

    private void changeDemo(ConfigMonster config)
    {
    	// One 480 x 600 render texture is made once and reused; later monsters only swap the demo
    	// inside it.
    	if (_crt == null)
    	{
    		_crt = ComDemoToRenderTexture.create(480, 600);
    	}
    	_crt.addDemo(config);

    	RawImage image = mPrefabContainer.GetComponent<RawImage>();
    	image.texture = _crt.renderTexture;
    }

    public void flushData()
    {
    	// Redraws everything derived from _bean; it needs _equipedJewel, the stat rows and the tab
    	// bodies, which OnStarted creates.
    	IconMgr.setIconInImage(mTypeIcon, IconMgr.getElementIconLogoName(_bean.configMonster.monsterType));
    	IconMgr.setIconInImage(mPositionIcon, IconMgr.getMonsterDutyIcon(_bean.configMonster.duty));

    	mLevelTxt.text = LangManager.inst.getText("MONSTER_DETAIL_LV", _bean.level) + " / " + _bean.maxLimitLevel;
    	mNameLabel.text = IconMgr.getDisplayName(_bean.typeId);
    	mNameLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier);
    	mTierLabel.text = "(" + LangManager.inst.getText("TIER_HERO_" + _bean.configMonster.tier) + ")";
    	mTierLabel.color = ComMonsterCard.getTierColor(_bean.configMonster.tier);

    	if (_bean.powerLevel >= 0)
    	{
    		mPowerIcon.gameObject.SetActive(true);
    		IconMgr.setIconInImage(mPowerIcon, IconMgr.getMonsterPowerIcon(_bean.powerLevel), true);
    	}
    	else
    	{
    		mPowerIcon.gameObject.SetActive(false);
    	}

    	// Only tier 3 monsters show the third and fourth slot widgets (indices 2 and 3); other
    	// tiers hide them.
    	if (_bean.configMonster.tier == 3)
    	{
    		_equipedJewel[2].gameObject.SetActive(true);
    		_equipedJewel[3].gameObject.SetActive(true);
    	}
    	else
    	{
    		_equipedJewel[2].gameObject.SetActive(false);
    		_equipedJewel[3].gameObject.SetActive(false);
    	}

    	int min, max, xp;
    	// XP is shown relative to the current level. Example: thresholds 100 for the level and 250
    	// for the next, xp 180, gives text "80/150" and a bar at 80 of 150. A monster that cannot
    	// be fed shows a full bar and "100%".
    	if (_bean.canFeed())
    	{
    		min = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_bean.level);
    		max = GamePropertyPool.inst.beanData.getMonsterXPForLevel(_bean.level + 1);
    		xp = _bean.xp;
    		mProgressTxt.text = (xp - min) + "/" + (max - min);
    		mComProgressBar.maxValue = max - min;
    		mComProgressBar.minValue = 0;
    		mComProgressBar.value = xp - min;
    	}
    	else
    	{
    		mProgressTxt.text = "100%";
    		mComProgressBar.maxValue = 1;
    		mComProgressBar.minValue = 0;
    		mComProgressBar.value = 1;
    	}


    	// Six star widgets exist; only the tier's star count is shown. Example: showStarMax 5 and
    	// star 3 gives three filled, two empty and the sixth hidden.
    	int showStarMax = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(_bean.configMonster.tier);
    	int star = _bean.star;
    	for (int i = 0; i < mStarContainer.childCount; i ++)
    	{
    		if (i < showStarMax)
    		{
    			ComStar comStar = mStarContainer.GetChild(i).GetComponent<ComStar>();
    			comStar.gameObject.SetActive(true);
    			comStar.show(i < star);
    		}
    		else
    		{
    			mStarContainer.GetChild(i).gameObject.SetActive(false);
    		}
    	}

    	mTypeLabel.text = LangManager.inst.getText("MONSTER_MODIFIER_TYPE_" + _bean.configMonster.monsterType.ToUpper());
    	mPositionLabel.text = LangManager.inst.getText("MONSTER_DUTY_" + _bean.configMonster.duty);

    	flushEquipJewel();


    	// Only the visible tab body is refreshed; a hidden one is refreshed by onTabClick when it
    	// is opened.
    	if (_info.gameObject.activeSelf)
    	{
    		_info.setMonster(_bean);
    	}
    	if (_upgrade.gameObject.activeSelf)
    	{
    		_upgrade.setMonster(_bean);
    	}
    	if (_equip.gameObject.activeSelf)
    	{
    		_equip.setMonster(_bean);
    	}
    }

    /// <summary>
    /// Loops over slots 1..jewel_slot_num using the 1-based jewelMap keys against the 0-based
    /// widget list, then writes the stat rows and re-shows whichever slot is still selected.
    /// </summary>
    public void flushEquipJewel()
    {
    	int jewelSlotNum = GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;
    	BeanJewel selectedJewel = null;
    	for (int i = 0; i < jewelSlotNum; i++)
    	{
    		ComJewelEntity entity = _equipedJewel[i];
    		if (_bean.isJewelSlotUnlocked(i + 1))
    		{
    			entity.setJewel(_bean.jewelMap[i + 1]);
    			entity.setClickCallback(onEquipClick);
    			// An empty but unlocked fifth slot shows the diamond style and takes no clicks.
    			if (_bean.jewelMap[i + 1] == null && i + 1 == 5)
    			{
    				entity.setDiamond(true);
    				entity.setClickCallback(null);
    			}
    			// The selection survives a refresh; if no unlocked slot is selected,
    			// flushSelectedJewel gets null and shows the empty panel.
    			if (entity.isSelected)
    			{
    				selectedJewel = entity.getJewel();
    			}

    		}
    		else
    		{
    			entity.isLock = true;
    			// A locked fifth slot is bought with gems; the other locked slots are opened by
    			// feeding monsters.
    			if (i + 1 == 5)
    			{
    				entity.setClickCallback(onUnockByGemsClick);
    				entity.setDiamond(false);
    			}
    			else
    			{
    				entity.setClickCallback(onUnlockByEatClick);
    			}
    		}
    	}

    	ConfigBoost boost = _bean.jewelBoost;
        // Boost multipliers show two decimals, e.g. 1.2 becomes "1.20"; crit chance and crit
        // damage are fractions shown as whole percents, e.g. 0.15 becomes "15%".
        string formatStr = boost.hpK.ToString("f2");
        _hp.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_HP"), _bean.hp.ToString(), formatStr);
        formatStr = boost.attackK.ToString("f2");
        _atk.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_ATK"), _bean.attack.ToString(), formatStr);


    	formatStr = (boost.criticalChanceK * 100).ToString("f0") + "%";
    	_hit.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_HIT_CHANCE"), (_bean.critChance * 100).ToString("f0") + "%", formatStr);
        formatStr = boost.defenseK.ToString("f2");
        _def.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_DEF"), _bean.defense.ToString(), formatStr);


    	formatStr = (boost.criticalDamageK * 100).ToString("f0") + "%";
    	_critical.setContent(LangManager.inst.getText("MONSTER_PROPERTY_LABEL_CRITICAL"), (_bean.critDmgMultiple * 100).ToString("f0") + "%", formatStr);

    	// The equip tab's list is refreshed after every slot change, so it stays current even
    	// while the tab is hidden.
    	_equip.updateList();
    	flushSelectedJewel(selectedJewel);
    }
    /// <summary>
    /// Moves the highlight to the clicked slot, shows its jewel, and switches to the equip tab if
    /// another tab is open.
    /// </summary>
    private void onEquipClick(ComJewelEntity entity)
    {
    	if (_currentJewel != null)
    	{
    		_currentJewel.isSelected = false;
    	}
    	_currentJewel = entity;
    	_currentJewel.isSelected = true;

    	flushSelectedJewel(entity.getJewel());

    	if (_currentTab.tabButton != _tabEquip)
    	{
    		onTabClick(_tabEquip);
    	}
    }


    /// <summary>
    /// With null, clears the panel and hides its buttons; otherwise fills name, unequip cost,
    /// effect lines and the power-up button state.
    /// </summary>
    private void flushSelectedJewel(BeanJewel jewel = null)
    {
    	if (jewel == null)
    	{
    		mSelectedNameTxt.text = LangManager.inst.getText("NORMAL_MONSTER_JEWEL_SELECTED_NAME_LABEL");
    		_selectedJewel.setJewel(null);
    		mEffectTxt1.text = string.Empty;
    		mEffectTxt2.text = string.Empty;
    		mEffectTxt3.text = string.Empty;
    		mSelectedJewel.gameObject.SetActive(false);
    		mCostTxt.text = string.Empty;
    		mUnequipBtn.gameObject.SetActive(false);
    		mPowerUpBtn.gameObject.SetActive(false);
    		mCostIcon.gameObject.SetActive(false);
    		mEmptyLabel.gameObject.SetActive(true);
    		mEmptyLabel.text = LangManager.inst.getText("NORMAL_MONSTER_JEWEL_SELECTED_EMPTY_LABEL");
    	}
    	else
    	{
    		mSelectedJewel.gameObject.SetActive(true);
    		mSelectedNameTxt.text = LangManager.inst.getText("ITEM_NAME_" + jewel.typeId);
    		_selectedJewel.setJewel(jewel);
    		mCostTxt.text = UtilJewel.getTakeOffCost(_selectedJewel.getJewel().star).count.ToString();
    		
    		// Type 0 jewels show attack, crit damage and crit rate; type 1 hides the first line
    		// and shows defense and HP. The first line is reactivated for type 0 because a type 1
    		// jewel may have hidden it. Example: criticalDamageK 0.25 prints "25%".
    		if (_selectedJewel.getJewel().type == 0)
    		{
    			mEffectTxt1.gameObject.SetActive(true);
    			mEffectTxt1.text = LangManager.inst.getText("JEWEL_EFFECT_ATTACK", _selectedJewel.getJewel().totalEffect.attackK);
    			mEffectTxt2.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_HIT", _selectedJewel.getJewel().totalEffect.criticalDamageK*100 + "%");
    			mEffectTxt3.text = LangManager.inst.getText("JEWEL_EFFECT_CRITICAL_RATE", _selectedJewel.getJewel().totalEffect.criticalChanceK*100 + "%");
    		}
    		else if (_selectedJewel.getJewel().type == 1)
    		{
    			mEffectTxt1.gameObject.SetActive(false);
    			mEffectTxt2.text = LangManager.inst.getText("JEWEL_EFFECT_DEFENSE", _selectedJewel.getJewel().totalEffect.defenseK);
    			mEffectTxt3.text = LangManager.inst.getText("JEWEL_EFFECT_HP", _selectedJewel.getJewel().totalEffect.hpK);
    		}

    		mUnequipBtn.gameObject.SetActive(true);
    		mPowerUpBtn.gameObject.SetActive(true);
    		mCostIcon.gameObject.SetActive(true);
    		mEmptyLabel.gameObject.SetActive(false);

    		
    		// Both buttons are re-enabled first, because a max-level jewel shown earlier may have
    		// left the power-up button disabled.
    		ViewMgr.setButtonEnabled(mUnequipBtn.button, true);
    		ViewMgr.setButtonEnabled(mPowerUpBtn.button, true);

    		if (jewel.power >= 500)
    		{
    			if (jewel.canLevelUpStar())
    			{
    				ViewMgr.setButtonLabel(mPowerUpBtn.button, LangManager.inst.getText("JEWEL_POWERUP_BTN_RANK_UP"));
    			}
    			else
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

    private void playFrameEffect(int slot)
    {
    	// The slot flash removes itself after three seconds.
    	GameObject instance = AllPrefabs.inst.instantiateGameObject("fx_ui_frame");
    	instance.transform.SetParent(_equipedJewel[slot].transform, false);
    	GameObject.Destroy(instance, 3);
    }

    /// <summary>
    /// Looks for the jewel in the unlocked slots by reference; on a match it flashes that slot
    /// widget (key - 1), removes the jewel and clears the selection panel. Returns false if no slot
    /// holds it.
    /// </summary>
    public bool takeoffJewel(BeanJewel jewel)
    {
    	int jewelSlotNum = GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;
    	for (int i = 1; i < jewelSlotNum + 1; i++)
    	{
    		if (_bean.isJewelSlotUnlocked(i))
    		{
    			if (_bean.jewelMap[i] == jewel)
    			{
    				playFrameEffect(i-1);
    				_bean.takeOffJewel(jewel);
    				flushSelectedJewel();
    				return true;
    			}
    		}
    	}

    	return false;
    }

    public bool equipJewel(BeanJewel jewel)
    {
    	int jewelSlotNum = GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;
    	for (int i = 1; i < jewelSlotNum + 1; i++)
    	{
    		// Uses the lowest-numbered unlocked empty slot, then selects the widget now holding
    		// the jewel, which also opens the equip tab.
    		if (_bean.isJewelSlotUnlocked(i) && _bean.jewelMap[i] == null)
    		{
    			_bean.equipJewel(jewel, i);
    			flushEquipJewel();
    			playFrameEffect(i-1);

    			for (int j = 0; j < _equipedJewel.Count; j ++)
    			{
    				if (_equipedJewel[j].getJewel() == jewel)
    				{
    					onEquipClick(_equipedJewel[j]);
    				}
    			}

    			return true;
    		}
    	}

    	// All unlocked slots are full: with no jewel selected the player is only told so;
    	// otherwise they may replace the selected jewel.
    	if (_selectedJewel.getJewel() == null)
    	{
    		UIInfoPanel.show(LangManager.inst.getText("JEWEL_EQUIP_NO_SLOT_PANEL_TITLE"), 
    			LangManager.inst.getText("JEWEL_EQUIP_NO_SLOT_PANEL_DESC"), 
    			LangManager.inst.getText("JEWEL_EQUIP_NO_SLOT_OK_LABEL"));
    	}
    	else
    	{
    		// 交换
    		UIInfoPanel.show(LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_PANEL_TITLE"),
    			LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_PANEL_DESC", LangManager.inst.getText("ITEM_NAME_" + _selectedJewel.getJewel().typeId)), 
    			LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_OK_LABEL"), delegate() {
    				// Removing the selected jewel frees its slot, so the recursive equipJewel call
    				// finds that slot and places the new jewel there.
    				_bean.removeJewel(_selectedJewel.getJewel());
    				equipJewel(jewel);
    				flushEquipJewel();
    				flushSelectedJewel(jewel);
    			}, false, null, LangManager.inst.getText("JEWEL_EQUIP_COVER_CONFIRM_CANCEL_LABEL"));
    	}
    	return false;
    }

    /// <summary>
    /// Opens the slot-unlock screen when the monster can take another monster to unlock a slot,
    /// otherwise shows an info panel; the clicked entity is not used.
    /// </summary>
    private void onUnlockByEatClick(ComJewelEntity entity)
    {
    	// 判断当前怪物是否能吞噬怪物解锁宝石槽
    	// 是: 弹出解锁宝石槽的界面
    	// 否: 弹出提示 有什么怪物不能吞噬...
    	if (_bean.canEatToUnlockJewel())
    	{
    		ViewMgr.Open<UIMonsterUnlockJewel>();
    	}
    	else
    	{
    		UIInfoPanel.show(LangManager.inst.getText("GO_TO_UNLOCK_JEWEL_SLOT_CONFIRM_TITLE"), 
    			LangManager.inst.getText("GO_TO_UNLOCK_JEWEL_SLOT_CONFIRM_INFO"), 
    			LangManager.inst.getText("BTN_OK"));
    	}
    }

    private void onUnockByGemsClick(ComJewelEntity entity)
    {
    	// Only checks funds and asks for confirmation; the gems are handled by the bean's
    	// unlockGemsSlot in onUnlockByGemsConfirm.
    	if (GameUser.inst.property.isEnough(GamePropertyPool.inst.beanData.beanGlobal.costToUnlockJewelSlot))
    	{
    		UIInfoPanel.show(LangManager.inst.getText("PAY_GEMS_UNLOCK_JEWEL_SLOT_CONFIRM_TITLE"),
    			LangManager.inst.getText("PAY_GEMS_UNLOCK_JEWEL_SLOT_CONFIRM_INFO", 10), 
    			LangManager.inst.getText("CONFIRM_LABEL"), onUnlockByGemsConfirm, false, null,  LangManager.inst.getText("CANCEL_LABEL"));
    	}
    	else
    	{
    		UIInfoPanel.show(LangManager.inst.getText("NO_GEMS_TITLE"), LangManager.inst.getText("NO_GEMS_DESC"), LangManager.inst.getText("BTN_GO_TO_SHOP"), gotoShop, false, null, LangManager.inst.getText("BTN_CANCEL"));
    	}
    }

    private void gotoShop()
    {
    	// Sets the shop's starting tab to gems before opening it.
    	UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)ItemType.GEMS);
    	ViewMgr.Open<UINormalShop>();
    }

    private void onUnlockByGemsConfirm()
    {
    	// Unlocks the fifth slot on the bean and redraws the slots before the unlock effect is
    	// added.
    	_bean.unlockGemsSlot();
    	flushEquipJewel();

    	// The effect is added after a 0.01 second delay and only on the fifth widget (index 4),
    	// the one the gem unlock affects.
    	RpcProxyDelegator.getInst().delayCall(0.01f, ()=>
    	{
    		for (int i = 0; i < _equipedJewel.Count; i ++)
    		{
    			if (i + 1 == 5)
    			{
    				GameObject instance = AllPrefabs.inst.instantiateGameObject("ComJewelEntityUnlock");
    				instance.transform.SetParent(_equipedJewel[i].transform, false);
    			}
    		}
    	});
    }

    // 在领地吃怪物解锁宝石槽完成后的回调
    public void unlockByEatMonster()
    {
    	// Scans from the last slot down and plays the unlock effect on the highest-numbered
    	// unlocked slot other than the fifth, then redraws. Nothing happens if no such slot is
    	// unlocked.
    	for (int i = _equipedJewel.Count - 1; i >= 0; i --)
    	{
    		if (_bean.isJewelSlotUnlocked(i + 1) && i + 1 != 5)
    		{
    			GameObject instance = AllPrefabs.inst.instantiateGameObject("ComJewelEntityUnlockNormal");
    			instance.transform.SetParent(_equipedJewel[i].transform, false);
    			flushEquipJewel();
    			break;
    		}
    	}
    }

    protected override void OnStarted()
    {
    	base.OnStarted();

    	// The back button routes through OnButtonClick, like the unequip and power-up buttons
    	// wired further down.
    	_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);
    	_topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_DETAIL_TITLE");

    	EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = this.OnButtonClick;

    	// Pressing on the model area starts a drag that Update turns into rotation.
    	EventTriggerListener.Get(mPrefabContainer.gameObject).onDown = onContainerDown;

    	int max = 3;
    	for (int i = 0; i < max; i++)
    	{
    		ComTabButton tab = ViewMgr.addComponentToContainer<ComTabButton>(mTabContainer);
    		tab.data = i+1;
    		tab.offsetY = -8;
    		tab.label.text = LangManager.inst.getText("UI_MONSTER_DETAIL_TAB_" + i);
    		EventTriggerListener.Get(tab.tabButton).onClick = this.onTabClick;
    		// With no remembered tab the first tab (data 1) is selected, and the _currentTab check
    		// stops later tabs from taking over; otherwise the tab whose data equals _lastTab is
    		// selected.
    		if (_lastTab == -1)
    		{
    			if (_currentTab == null)
    			{
    				onTabClick(tab.gameObject);
    			}
    		}
    		else if (_lastTab == (int)tab.data)
    		{
    			onTabClick(tab.gameObject);
    		}

    		if ((int)tab.data == 1)
    		{
    			ComTutorialName.setName(tab.tabButton, "_monsterDetails_info", true);
    		}
    		else if ((int)tab.data == 2)
    		{
    			ComTutorialName.setName(tab.tabButton, "_monsterDetails_upgrade", true);
    		}
    		if ((int)tab.data == 3)
    		{
    			// Kept so onEquipClick can switch to the equip tab.
    			_tabEquip = tab.tabButton;
    			ComTutorialName.setName(tab.tabButton, "_monsterDetails_equip", true);
    		}
    	}

    	// Six star widgets; flushData hides the ones beyond the tier's maximum.
    	for (int i = 0; i < 6; i++)
    	{
    		ComStar comStar = ViewMgr.addComponentToContainer<ComStar>(mStarContainer);
    	}

    	_equipedJewel = new List<ComJewelEntity>();
    	int jewelSlotNum = GamePropertyPool.inst.beanData.beanGlobal.jewel_slot_num;
    	// One widget per slot, each placed in a container named jewelContainer1, jewelContainer2
    	// and so on.
    	for (int i = 0; i < jewelSlotNum; i++)
    	{
    		ComJewelEntity entity = ViewMgr.addComponentToContainer<ComJewelEntity>(mLeftContainer.Find("jewelContainer" + (i + 1)));
    		_equipedJewel.Add(entity);
    	}
    	_selectedJewel = ViewMgr.addComponentToContainer<ComJewelEntity>(mSelectedJewel);

    	_hp = ViewMgr.addComponentToContainer<ComPropertyText>(mPropertyContainer1.transform);
    	_atk = ViewMgr.addComponentToContainer<ComPropertyText>(mPropertyContainer2.transform);
    	_hit = ViewMgr.addComponentToContainer<ComPropertyText>(mPropertyContainer3.transform);
    	_def = ViewMgr.addComponentToContainer<ComPropertyText>(mPropertyContainer4.transform);
    	_critical = ViewMgr.addComponentToContainer<ComPropertyText>(mPropertyContainer5.transform);

    	ViewMgr.setButtonLabel(mUnequipBtn.button, LangManager.inst.getText("NORMAL_MONSTER_JEWEL_UNEQUIP_BTN"));

    	IconMgr.setIconInImage(mCostIcon, (int)ItemType.GEMS, false);

    	mPowerLabel.text = LangManager.inst.getText("MONSTER_POWER_LABEL");

    	EventTriggerListener.Get(mUnequipBtn.gameObject).onClick = this.OnButtonClick;
    	EventTriggerListener.Get(mPowerUpBtn.gameObject).onClick = this.OnButtonClick;


    	// Runs last because flushData reads the slot widgets, stat rows and selection panel
    	// created above.
    	setCurrentMonster(GameData.getInst().currentBeanMonster);

    	return;
    }

    private bool _isRollingDemo;
    private Vector3 _mousePoint;
    private Vector3 _mouseDownPoint;

    /// <summary>
    /// While dragging, each frame rotates the model by the horizontal mouse movement since the last
    /// frame. Example: moving from x 300 to x 290 adds 10 degrees of yaw.
    /// </summary>
    private void Update()
    {
    	if (_isRollingDemo)
    	{
    		float dis = _mousePoint.x - Input.mousePosition.x;

    		Vector3 eulerAngles = _crt.demo.transform.eulerAngles;
    		eulerAngles.y += dis;

    		_crt.demo.transform.eulerAngles = eulerAngles;

    		_mousePoint = Input.mousePosition;
    		if (Input.GetMouseButtonUp(0))
    		{
    			_isRollingDemo = false;
    			// A release less than 15 pixels from the press point counts as a tap and plays the
    			// model's "relax" trigger instead of only ending the rotation.
    			float dis2 = Vector3.Distance(_mouseDownPoint, _mousePoint);
    			if (dis2 < 15)
    			{
    				_crt.trigger("relax");
    			}
    		}
    	}
    }

    private void onContainerDown(GameObject go)
    {
    	_isRollingDemo = true;
    	_mousePoint = Input.mousePosition;
    	_mouseDownPoint = Input.mousePosition;
    }

    /// <summary>
    /// The widget in the detail panel that shows the chosen jewel; _currentJewel is the highlighted
    /// slot widget.
    /// </summary>
    private ComJewelEntity _selectedJewel;
    private ComJewelEntity _currentJewel;

    private ComPropertyText _hp;
    private ComPropertyText _dodge;
    private ComPropertyText _atk;
    private ComPropertyText _hit;
    private ComPropertyText _def;
    private ComPropertyText _critical;
    protected void OnDestroy()
    {
    	// The renderer object is owned by this screen and is destroyed with it.
    	if (_crt != null)
    	{
    		GameObject.Destroy(_crt.gameObject);
    	}
    }
}

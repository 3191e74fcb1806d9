/*
 * Lets the player fuse two monsters. OnStarted sorts every owned monster and packs them into rows
 * of five for a scroll list. Picks fill the target slot, then the material slot, and later picks
 * replace the material. When both slots are filled, the gold cost is shown and confirm is enabled.
 * Confirm checks that the pair can combine and that the player holds enough of the first cost
 * item, then asks for confirmation. A warning may follow when few monsters would remain or one is
 * in the battle team, before doFuse sends the combine request. On success the fuse animation opens
 * and this view closes. Appearing pauses the main scene stage, and back resumes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMonsterFuse : BaseUIMonsterFuseView, IBackground, IUniqueLayer
{
	private ComMonsterTopBar _topbar;
	private List<BeanMonster> _list;
	/// <summary>
	/// Rows of up to five monsters, handed to the scroll delegate as its data and filled in place.
	/// </summary>
	private List<List<BeanMonster>> _groups;
	/// <summary>
	/// The slot cards; a null bean marks an empty slot.
	/// </summary>
	private ComMonsterCard _target;
	private ComMonsterCard _material;

	public void onAppear()
	{
		gameObject.SetActive(true);
		if (ViewMgr.Exist<UIMainScene>()) {
			ViewMgr.Get<UIMainScene>().pauseStage();
		}
	}

	public void onDisappear()
	{
		gameObject.SetActive(false);
	}

	protected override void OnCreated ()
	{
		base.OnCreated();
	}
	
	protected override void OnOpened ()
	{
		base.OnOpened();
		_topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);
		EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
		EventTriggerListener.Get(mBtnHelp.button.gameObject).onClick = OnButtonClick;

		// The slot cards are created only once, guarded by the target card.
		if (_target == null) {
			_target = ViewMgr.addComponentToContainer<ComMonsterCard>(mTargetContainer);
			_material = ViewMgr.addComponentToContainer<ComMonsterCard>(mMaterialContainer);
		}
	}

	protected override void OnButtonClick (GameObject go)
	{
		if (go == _topbar.backBtn.gameObject) {
			ViewMgr.Close<UIMonsterFuse>();
			
			if (ViewMgr.Exist<UIMainScene>()) {
				ViewMgr.Get<UIMainScene>().resumeStage(false);
			}
		} else if (go == mConfirmBtn.gameObject) {
			// Combinability is checked before cost, so a failing pair never reaches the gold
			// check.
			if (_target.bean.canCombineWith(_material.bean.id)) {
				// Only the first entry of the material's fuse cost list is compared against the
				// player's stock.
				PB.PropertyItemBean _cost = GamePropertyPool.inst.beanData.configMonsterEatXP.getFuseCost(_material.bean.star)[0];
				if (GameUser.inst.property.getCount(_cost.id) >= _cost.count) {
					UIInfoPanel.show(LangManager.inst.getText("FUSE_CONFIRM_PANEL_TITLE"), LangManager.inst.getText("FUSE_CONFIRM_PANEL_DESC"), LangManager.inst.getText("FUSE_CONFIRM_OK_LABEL"), onConfirmCallback, false, null, LangManager.inst.getText("FUSE_CONFIRM_CANCEL_LABEL"));
				} else {
					UIInfoPanel.show(LangManager.inst.getText("NO_GOLD_TITLE"), LangManager.inst.getText("NO_GOLD_DESC"), LangManager.inst.getText("BTN_GO_TO_SHOP"), gotoShop, false, null, LangManager.inst.getText("BTN_CANCEL"));
				}
			} else {
				UIInfoPanel.show(LangManager.inst.getText("FUSE_FAIL_TITLE"), LangManager.inst.getText("FUSE_FAIL_DESC"), LangManager.inst.getText("FUSE_FAIL_OK_LABEL"));
			}
		} else if (go == mBtnHelp.button.gameObject) {
			UIInfoPanel.show(LangManager.inst.getText("FUSE_HELP_PANEL_TITLE"), LangManager.inst.getText("FUSE_HELP_PANEL_DESC"), LangManager.inst.getText("FUSE_HELP_OK_LABEL"));
		}
	}

	private void gotoShop()
	{
		UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)ItemID.GOLD);
		ViewMgr.Open<UINormalShop>();
	}

	private void onConfirmCallback()
	{
		// With 3 monsters owned, 3-1 = 2 is below 3, so the player must confirm again before the
		// fuse goes ahead; cancel means no fuse.
		if (GameUser.inst.modelMonster.allMap.Count-1 < 3) {
			// The follow-up panel opens after a 0.01 s delay instead of directly inside the
			// confirm panel's callback.
			RpcProxyDelegator.getInst().delayCall(0.01f, ()=>{
				UIInfoPanel.show(LangManager.inst.getText("CAN_NOT_PLAY_BATTLE_TITLE"), LangManager.inst.getText("CAN_NOT_PLAY_BATTLE_DESC"), LangManager.inst.getText("BTN_CONFIRM"), doFuse, false, null, LangManager.inst.getText("BTN_CANCEL"));
			});
		} else {
			bool needPop = false;
			// Either monster being in the battle team is enough to require a second confirmation.
			if (GameUser.inst.modelMonster.isInBattleTeam(_target.bean.id) || GameUser.inst.modelMonster.isInBattleTeam(_material.bean.id)) {
				needPop = true;
			}
			if (needPop) {
				RpcProxyDelegator.getInst().delayCall(0.01f, ()=>{
					UIInfoPanel.show(LangManager.inst.getText("MONSTER_IN_TEAM_TITLE"), LangManager.inst.getText("MONSTER_IN_TEAM_DESC"), LangManager.inst.getText("BTN_CONFIRM"), doFuse, false, null, LangManager.inst.getText("BTN_CANCEL"));
				});
			} else {
				doFuse();
			}
		}
	}

	private void doFuse()
	{
		// The combine is requested with a callback, and the screen changes only after success
		// arrives.
		GameUser.inst.modelMonster.combine(_target.bean.id, _material.bean.id, onCombineSuccess);
	}

	private void onCombineSuccess(BeanMonster bean)
	{
		// The animation receives the slot beans and the result before this view closes.
		ViewMgr.Open<UIAnimFuse>().fuse(_target.bean, _material.bean, bean);
		ViewMgr.Close<UIMonsterFuse>();
	}
	
	public void onSelecterClick(ComMonsterCard item)
	{
		// A disabled card only shows the condition panel and changes no slot.
		if (!item.enabled) {
			UIInfoPanel.show(LangManager.inst.getText("FUSE_CONDITION_TITLE"), LangManager.inst.getText("FUSE_CONDITION_DESC"), LangManager.inst.getText("BTN_OK"));
			return;
		}

		// Clicking a monster that is already chosen empties whichever slot holds it.
		if (item.isSelected) {
			if (_target.bean == item.bean) {
				onMaterialClick(_target);
			} else if (_material.bean == item.bean) {
				onMaterialClick(_material);
			}
		} else {
			// Slots fill target first, then material; once both are full, each new pick replaces
			// the material while the target stays.
			if (_target.bean == null) {
				_target.setBeanMonster(item.bean, onMaterialClick);
				mScrollView.RefreshCells();
			} else if (_material.bean == null) {
				_material.setBeanMonster(item.bean, onMaterialClick);
				mScrollView.RefreshCells();
			} else {
				_material.setBeanMonster(item.bean, onMaterialClick);
				mScrollView.RefreshCells();
			}
			
			// The cost text takes the gold entry; if the list has none, the text keeps its
			// previous value.
			if (_target.bean != null && _material.bean != null) {
				List<PB.PropertyItemBean> _arr = GamePropertyPool.inst.beanData.configMonsterEatXP.getFuseCost(_material.bean.star);
				for(int i = 0; i < _arr.Count; ++i) {
					// The cost shown is the gold entry, the same id as the cost icon set
					// in OnStarted.
					if(_arr[i].id == (int)ItemID.GOLD) {
						mCostNumTxt.text = _arr[i].count.ToString();
						break;
					}
				}
				ViewMgr.setButtonEnabled(mConfirmBtn, true);
			}
		}
	}

	private void onMaterialClick(ComMonsterCard item)
	{
		// Emptying either slot disables confirm and resets the cost, since both slots are needed.
		item.setBeanMonster(null);
		ViewMgr.setButtonEnabled(mConfirmBtn, false);
		mCostNumTxt.text = "0";

		mScrollView.RefreshCells();
	}
	
	protected override void OnStarted ()
	{
		_topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_TITLE");

		mSelectedNameTxt.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_LEFT_TITLE");

		mLabel1.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_LEFT_LABEL1");
		mLabel2.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_LEFT_LABEL2");
		mLabel3.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_LEFT_LABEL3");

		mSelecterTitleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_RIGHT_TITLE");
		
		mLabelTxt.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_START_BTN_LABEL");
		mCostLabelTxt.text = LangManager.inst.getText("NORMAL_MONSTER_FUSE_COST_LABEL");
		IconMgr.setIconInImage(mCostIcon, (int)ItemID.GOLD, false, true);
		mCostNumTxt.text = "0";
		
		_list = new List<BeanMonster>();
		_groups = new List<List<BeanMonster>>();

		// The delegate gets _groups itself, so the rows built below are what it displays.
		mScrollView.scrollDelegate = new ModelListScrollDelegate<List<BeanMonster>, ComMonsterGroupInFuse>(_groups, 205, this);
		// Both slots start empty on every start.
		_material.setBeanMonster(null);
		_target.setBeanMonster(null);
		
		foreach(BeanMonster bean in GameUser.inst.modelMonster.allMap.Values) {
			_list.Add(bean);
		}
		_list.Sort(sortByRank);

		_groups.Clear();
		for(int i = 0; i < _list.Count; ++i) {
			// A new row opens at every fifth monster, e.g. 12 monsters give rows of 5, 5 and 2.
			if (i%5 == 0) {
				_groups.Add(new List<BeanMonster>(5));
			}
			_groups[_groups.Count - 1].Add(_list[i]);
		}
		ViewMgr.setButtonEnabled(mConfirmBtn, false);
		mCostNumTxt.text = "0";
		
		mScrollView.RefreshCells();
	}

	public BeanMonster getTargetBean()
	{
		return _target.bean;
	}

	public BeanMonster getMaterialBean()
	{
		return _material.bean;
	}

	/// <summary>
	/// Compares powerLevel, then level, star, attack, hp and id in turn. The result is negated so
	/// higher values sort first: powerLevel 2 against 1 yields 1, which becomes -1 and puts the
	/// stronger monster earlier.
	/// </summary>
	private int sortByRank(BeanMonster item1, BeanMonster item2)
	{
		int result;
		var inOne = item1 as BeanMonster;
		var inAnother = item2 as BeanMonster;
		
		if (inOne.powerLevel > inAnother.powerLevel) {
			result = 1;
		} else if (inOne.powerLevel < inAnother.powerLevel) {
			result = -1;
		} else if (inOne.level > inAnother.level) {
			result = 1;
		} else if (inOne.level < inAnother.level) {
			result = -1;
		} else if (inOne.star > inAnother.star) {
			result = 1;
		} else if (inOne.star < inAnother.star) {
			result = -1;
		} else if (inOne.attack > inAnother.attack) {
			result = 1;
		} else if (inOne.attack < inAnother.attack) {
			result = -1;
		} else if (inOne.hp > inAnother.hp) {
			result = 1;
		} else if (inOne.hp < inAnother.hp) {
			result = -1;
		} else if (inOne.id > inAnother.id) {
			result = 1;
		} else if (inOne.id < inAnother.id) {
			result = -1;
		} else {
			result = 0;
		}
		
		result = -result;
		
		return result;
	}
}

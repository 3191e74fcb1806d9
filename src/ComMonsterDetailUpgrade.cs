/*
 * Builds a three-slot upgrade panel for one monster and binds each slot's button to the screen
 * that performs that upgrade. Awake creates the slots once. setMonster must run after Awake, and
 * it can run again to relabel and rebind every slot from the monster's current state. Slot 0 is
 * always feed and slot 1 is always power-up; slot 2 is transcend once the monster is at max star
 * and rank-up otherwise. A slot whose upgrade is used up hides its button and shows MAX_REACHED in
 * place of its description.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComMonsterDetailUpgrade : ComponentBase {
	public Text  monsterDescTxt;
	public Transform slotContainer;	
	
	// attached
	BeanMonster _bean; 
	/// <summary>
	/// Awake fills this with exactly three slots, and setMonster reads indexes 0 to 2 directly.
	/// </summary>
	List<ComUpgradeSlot> _slots;

	void Awake(){
		_slots = new List<ComUpgradeSlot>();
		for (int i = 0, imax = 3; i < imax; ++i) {
			var slot = ViewMgr.addComponentToContainer<ComUpgradeSlot>(slotContainer, null);
			_slots.Add(slot);
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Render
	void OnGUI()
	{
	}

	/// <summary>
	/// Keeps the bean so the rank-up and transcend click handlers can recheck it later, since they
	/// receive only the button's GameObject.
	/// </summary>
	public void setMonster(BeanMonster bean){
		_bean = bean;
		// set label
		monsterDescTxt.text = LangManager.inst.getText("MONSTER_UPGRADE_LABEL");

		setSlotToFeed(_slots[0]);
		setSlotToPowerup(_slots[1]);
		// Slot 2 changes role here. Assigning onClick replaces the earlier handler, so if the
		// monster reaches max star between calls, the same button is rebound from rank-up to
		// transcend.
		if(_bean.isMaxStar()){
			setSlotToTranscend(_slots[2]);
		} else {
			setSlotToRankup(_slots[2]);	
		}
	}

	/// <summary>
	/// The description is set first and then overwritten with MAX_REACHED when feeding is no longer
	/// possible, so a slot with a hidden button never shows the feed hint.
	/// </summary>
	void setSlotToFeed(ComUpgradeSlot slot){
		slot.handleBtn.changeSkin(ComGameButton.BTN_SKIN.BLUE);
		slot.titleTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_FEED_SLOT_TITLE");
		slot.descTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_FEED_SLOT_DESC");
		EventTriggerListener.Get<GameObject>(slot.handleBtn.gameObject).onClick = onClickFeed;
		ViewMgr.setButtonLabel(slot.handleBtn.button,LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_FEED_SLOT_BTN"));
		if (_bean.canFeed())
		{
			slot.handleBtn.gameObject.SetActive(true);
		}
		else
		{
			slot.handleBtn.gameObject.SetActive(false);
			slot.descTxt.text = LangManager.inst.getText("MAX_REACHED");
		}
		// Tags the feed button with a tutorial name; the power-up slot tags its own button the
		// same way.
		ComTutorialName.setName(slot.handleBtn.gameObject, "_monsterDetails_feed", true);
	}

	void onClickFeed(GameObject go)
	{
		ViewMgr.Open<UIMonsterFeed>(null, true);
	}

	void setSlotToPowerup(ComUpgradeSlot slot){
		slot.handleBtn.changeSkin(ComGameButton.BTN_SKIN.BLUE);
		slot.titleTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_POWERUP_SLOT_TITLE");
		slot.descTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_POWERUP_SLOT_DESC");
		EventTriggerListener.Get<GameObject>(slot.handleBtn.gameObject).onClick = onClickPowerup;
		ComTutorialName.setName(slot.handleBtn.gameObject, "_monsterDetails_powerUp", true);
		ViewMgr.setButtonLabel(slot.handleBtn.button,LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_POWERUP_SLOT_BTN"));

		if(!_bean.isMaxPowerLevel()){
			slot.handleBtn.gameObject.SetActive(true);
		} else {
			slot.handleBtn.gameObject.SetActive(false);
			slot.descTxt.text = LangManager.inst.getText("MAX_REACHED");
		}
	}

	void onClickPowerup(GameObject go){
		ViewMgr.Open<UIMonsterPowerup>(null, true);
	}

	void setSlotToRankup(ComUpgradeSlot slot){
		slot.handleBtn.changeSkin(ComGameButton.BTN_SKIN.BLUE);
		slot.titleTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_RANKUP_SLOT_TITLE");
		slot.descTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_RANKUP_SLOT_DESC");
		EventTriggerListener.Get<GameObject>(slot.handleBtn.gameObject).onClick = onClickRankup;
		ViewMgr.setButtonLabel(slot.handleBtn.button,LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_RANKUP_SLOT_BTN"));

		// Unlike feed and power-up, a rank-up slot that is not maxed stays visible, and it is
		// greyed out while canRankUp is false.
		if(_bean.isMaxStarInTier()){
			slot.handleBtn.gameObject.SetActive(false);
			slot.descTxt.text = LangManager.inst.getText("MAX_REACHED");
		} else {
			slot.handleBtn.gameObject.SetActive(true);
			slot.handleBtn.button.interactable = _bean.canRankUp();
		}
	}
    
	/// <summary>
	/// Rechecks canRankUp at click time. If the check fails, it explains the refusal in an info
	/// panel instead of opening the rank screen.
	/// </summary>
	void onClickRankup(GameObject go)
	{
		if (_bean.canRankUp())
		{
			ViewMgr.Open<UIMonsterRank>(null, true);
		}
		else
		{
			UIInfoPanel.show(LangManager.inst.getText("CAN_NOT_RANKUP_TITLE"),
							 LangManager.inst.getText("CAN_NOT_RANKUP_DESC"),
							 LangManager.inst.getText("BTN_OK"));
		}
	}

	void setSlotToTranscend(ComUpgradeSlot slot){
		slot.handleBtn.changeSkin(ComGameButton.BTN_SKIN.BLUE);
		slot.titleTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_TRANSCEND_SLOT_TITLE");
		slot.descTxt.text = LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_TRANSCEND_SLOT_DESC");
		EventTriggerListener.Get<GameObject>(slot.handleBtn.gameObject).onClick = onClickTranscend;
		ViewMgr.setButtonLabel(slot.handleBtn.button,LangManager.inst.getText("MONSTER_DETAIL_UPGRADE_TRANSCEND_SLOT_BTN"));

		// Follows the rank-up pattern: the button is hidden at max evolution level, and otherwise
		// it is greyed out while canEatToEvolve is false.
		if(_bean.isMaxEvolLevel()){
			slot.handleBtn.gameObject.SetActive(false);
			slot.descTxt.text = LangManager.inst.getText("MAX_REACHED");
		} else {
			slot.handleBtn.gameObject.SetActive(true);
			slot.handleBtn.button.interactable = _bean.canEatToEvolve();
		}
	}

	/// <summary>
	/// Rechecks canEatToEvolve on click and shows an info panel instead of the break-limit screen
	/// when it fails.
	/// </summary>
	void onClickTranscend(GameObject go)
	{
		if (_bean.canEatToEvolve())
		{
			ViewMgr.Open<UIMonsterBreakLimit>(null, true);
		}
		else
		{
			UIInfoPanel.show(LangManager.inst.getText("CAN_NOT_TRANSCEND_TITLE"),
							 LangManager.inst.getText("CAN_NOT_TRANSCEND_DESC"),
							 LangManager.inst.getText("BTN_OK"));
		}
	}
}

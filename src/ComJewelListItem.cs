/*
 * One row of a scrolling jewel list. It shows a jewel's name, stat effects and a nested
 * ComJewelEntity, and has sell, equip and power-up buttons. populateComponent feeds each row its
 * jewel through setJewel. A click on the power-up button picks one of three actions from the
 * jewel's power and star state: power-up, rank-up or a max-level notice. setJewel labels the
 * button with the same test. Selling and ranking up first ask for confirmation in UIInfoPanel,
 * then change the user model and refresh UIMonsterDetail.
 */
using UnityEngine;
using PB;
using VALRARIX;
using System.Collections.Generic;
using UnityEngine.UI;

public class ComJewelListItem : ComponentBase, ScrollModel<BeanJewel>
{
	public Button sellBtn;
	public Button equipBtn;
	public Button powerupBtn;



	public Transform jewelContainer;
	public Text jewelNameTxt;

	public Text propertyLabel1;
	public Text propertyLabel2;
	public Text propertyTxt1;
	public Text propertyTxt2;


	public Text effectTxt1;
	public Text effectTxt2;
	public Text effectTxt3;

	private BeanJewel _jewel;
	private ComJewelEntity _entity;

	public Object AttachedData{ get; set; }

	void Start(){
		EventTriggerListener.Get(this.sellBtn.gameObject).onClick = this.onButtonClick;
		EventTriggerListener.Get(this.equipBtn.gameObject).onClick = this.onButtonClick;
		EventTriggerListener.Get(this.powerupBtn.gameObject).onClick = this.onButtonClick;


		// The entity is created lazily here and again in setJewel, because populateComponent may
		// run before Start.
		if(this._entity == null){
			this._entity = ViewMgr.addComponentToContainer<ComJewelEntity>(this.jewelContainer);
		}

	}

	void Update(){

	}

	void OnGUI(){
		
	}


	public float CellSize(){
		// Fixed row height used by the scroll list.
		return 100;
	}

	public void populateComponent(BeanJewel targetComponent){
		this.setJewel (targetComponent);
	}

	private void sell(){
		// The sell price depends only on the jewel's star count.
		PropertyItemBean sellPrice = UtilJewel.getSellPrice (this._jewel.star);
		UIInfoPanel.show (LangManager.inst.getText("JEWEL_SELL_CONFIRM_PANEL_TITLE"), LangManager.inst.getText("JEWEL_SELL_CONFIRM_PANEL_DESC",sellPrice.count), LangManager.inst.getText("JEWEL_SELL_CONFIRM_OK_LABEL"), this.onSellConfirm,false,null,LangManager.inst.getText("JEWEL_SELL_CONFIRM_CANCEL_LABEL"),null);

	}

	private void onSellConfirm(){
		// The price is recomputed at confirm time rather than taken from sell(), which gives the
		// same value while the star count is unchanged.
		PropertyItemBean sellPrice = UtilJewel.getSellPrice (this._jewel.star);
		// Builds one reward holding one item, used only to play the fly-to-wallet animation from
		// the sell button.
		List<BeanReward> reward = new List<BeanReward> ();
		reward.Add (new BeanReward ());
		reward [0].rewards.Add (new BeanItem ());
		reward [0].rewards [0].id = sellPrice.id;
		reward [0].rewards [0].number = sellPrice.count;
		ViewMgr.createFlyItem (reward,this.sellBtn.gameObject);
		// The jewel is sold through the model before the row is hidden and the detail panel
		// refreshes its data.
		GameUser.inst.modelMonster.sellJewel (this._jewel);
		this.gameObject.SetActive (false);
		ViewMgr.Get<UIMonsterDetail>().flushData();
	}

	private void equip(){
		ViewMgr.Get<UIMonsterDetail> ().equipJewel (this._jewel);

	}

	private void powerup(){
		UIJewelPowerup ui = ViewMgr.Open<UIJewelPowerup> ();
		ui.setCurrentJewel (this._jewel);
	}

	private void rankup(){
		PropertyItemBean nextCost = UtilJewel.getRankUpCost (this._jewel.star);
		if (GameUser.inst.property.isEnough (nextCost)) {
			int finalCost = 0;
			// Only a gold cost is added to the amount shown in the dialog. A cost in any other
			// currency shows 0.
			if (nextCost.id == (int)ItemID.GOLD) {
				finalCost += nextCost.count;
			}
			UIInfoPanel.show (LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_PANEL_TITLE"), LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_PANEL_DESC",finalCost), LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_OK_LABEL"), this.onRankConfirmCallback,false,null,LangManager.inst.getText("JEWEL_RANK_UP_CONFIRM_CANCEL_LABEL"),null);
		} else {
			UIInfoPanel.show (LangManager.inst.getText("JEWEL_RANK_UP_NOT_ENOUGH_PANEL_TITLE"), LangManager.inst.getText("JEWEL_RANK_UP_NOT_ENOUGH_PANEL_DESC"), LangManager.inst.getText("JEWEL_RANK_UP_NOT_ENOUGH_OK_LABEL"), this.onRankNotEnoughCallback,false,null,LangManager.inst.getText("JEWEL_RANK_UP_NOT_ENOUGH_CANCEL_LABEL"),null);
		}
	}

	private void onRankConfirmCallback(){
		// Copies the jewel's pre-rank-up state so the animation can show the before and after.
		BeanJewel originJewel = new BeanJewel ();
		originJewel.init (this._jewel.id, this._jewel.typeId, this._jewel.power);
        // The cost is read before LevelUpStar raises the star, so it matches the price the player
        // confirmed.
        PropertyItemBean nextCost = UtilJewel.getRankUpCost(this._jewel.star);
        GameUser.inst.property.sub(nextCost, ItemPurpose.RANK_UP);
		ViewMgr.showLoading ();
		// The loading overlay stays up until the level-up callback fires. Then the animation opens
		// and the detail panel refreshes.
		this._jewel.LevelUpStar (() => {
			ViewMgr.hideLoading ();
			UIAnimJewelRankup ui = ViewMgr.Open<UIAnimJewelRankup> ();
			ui.setOriginJewel (originJewel);
			ui.rankup (this._jewel);
			this.onHint ();
		});
	}

	private void onRankNotEnoughCallback(){
		// Opens the shop on the tab that IconMgr maps from 2.
		UINormalShop.defaultTabIndex = IconMgr.getTabIndex (2);
		ViewMgr.Open<UINormalShop> ();

	}

	private void onHint(){
		ViewMgr.Get<UIMonsterDetail> ().flushData ();
	}

	private void onButtonClick(GameObject go){
		if(go == this.sellBtn.gameObject){
			this.sell();
		}else if(go == this.equipBtn.gameObject){
			this.equip();
		}else if(go == this.powerupBtn.gameObject){
			// At power 500 or more the button ranks the jewel up, or shows a max-level notice when
			// no further star is possible. Below 500 it opens the power-up panel. setJewel labels
			// the button with the same test.
			if (this._jewel.power >= 500) {
				if(this._jewel.canLevelUpStar()){
					this.rankup();
				}else{
					UIInfoPanel.show (LangManager.inst.getText("JEWEL_RANK_UP_MAX_LEVEL_PANEL_TITLE"), LangManager.inst.getText("JEWEL_RANK_UP_MAX_LEVEL_PANEL_DESC"), LangManager.inst.getText("JEWEL_RANK_UP_MAX_LEVEL_OK_LABEL"), null,false,null,null,null);

				}
			} else {
				this.powerup();
			}
		}
	}


	public void setJewel(BeanJewel jewel){
		this._jewel = jewel;

		// The name is localized from the key "ITEM_NAME_" plus the type id.
		this.jewelNameTxt.text = LangManager.inst.getText("ITEM_NAME_" + jewel.typeId);	

		if(this._entity == null){
			this._entity = ViewMgr.addComponentToContainer<ComJewelEntity>(this.jewelContainer);
		}
		// The shared entity is redrawn for each new jewel instead of being created again.
		this._entity.GetComponent<ComJewelEntity>().setJewel(this._jewel);


		// Offense shows attack, crit rate and crit damage. Defense hides the first line and puts
		// defense and HP in the other two.
		if (this._jewel.type == JewelType.JEWEL_TYPE_OFFENSE) {
			this.effectTxt1.gameObject.SetActive(true);
			this.effectTxt1.text = LangManager.inst.getText ("JEWEL_EFFECT_ATTACK",this._jewel.totalEffect.attackK);
			// Fractions are shown as percentages. For example, 0.15 becomes "15%".
			this.effectTxt2.text = LangManager.inst.getText ("JEWEL_EFFECT_CRITICAL_RATE",this._jewel.totalEffect.criticalChanceK*100 + "%");
			this.effectTxt3.text = LangManager.inst.getText ("JEWEL_EFFECT_CRITICAL_HIT",this._jewel.totalEffect.criticalDamageK*100 + "%");
		} else if (this._jewel.type == JewelType.JEWEL_TYPE_DEFENSE) {
			this.effectTxt1.gameObject.SetActive(false);
			this.effectTxt2.text = LangManager.inst.getText ("JEWEL_EFFECT_DEFENSE",this._jewel.totalEffect.defenseK);
			this.effectTxt3.text = LangManager.inst.getText ("JEWEL_EFFECT_HP",this._jewel.totalEffect.hpK);

		}

		// The button is re-enabled first, because a recycled row may have been disabled for an
		// earlier max-level jewel.
		ViewMgr.setButtonEnabled (this.powerupBtn, true);
		if (this._jewel.power >= 500) {
			if(this._jewel.canLevelUpStar()){
				ViewMgr.setButtonLabel(this.powerupBtn,LangManager.inst.getText("JEWEL_POWERUP_BTN_RANK_UP"));
			}else{
				ViewMgr.setButtonEnabled (this.powerupBtn, false);
				ViewMgr.setButtonLabel(this.powerupBtn,LangManager.inst.getText("JEWEL_POWERUP_BTN_RANK_UP_MAX_LEVEL"));
			}
		} else {
			ViewMgr.setButtonLabel(this.powerupBtn,LangManager.inst.getText("JEWEL_POWERUP_BTN_POWER_UP"));
		}
		ViewMgr.setButtonLabel(this.equipBtn,LangManager.inst.getText("JEWEL_POWERUP_BTN_EQUIP"));
		ViewMgr.setButtonLabel(this.sellBtn,LangManager.inst.getText("JEWEL_POWERUP_BTN_SELL"));

		// Tags the equip button with a name that includes the jewel id, for tutorial lookup.
		ComTutorialName.setName( this.equipBtn.gameObject,"_jewel_list_equip"+jewel.id,true);
	}


	/// <summary>
	/// Joins each positive boost value into one string. Each term after the attack term is prefixed
	/// with a comma.
	/// </summary>
	private string getBoostStr(ConfigBoost boost){
		string gap = string.Empty;
		if (boost.attackK > 0) {
			gap += LangManager.inst.getText("JEWEL_BOOST_LABEL",boost.attackK);
		}
		if (boost.criticalChanceK > 0) {
			gap += "," + LangManager.inst.getText("JEWEL_BOOST_LABEL",boost.criticalChanceK);
		}
		if (boost.criticalDamageK > 0) {
			gap += "," + LangManager.inst.getText("JEWEL_BOOST_LABEL",boost.criticalDamageK);
		}
		if (boost.defenseK > 0) {
			gap += "," + LangManager.inst.getText("JEWEL_BOOST_LABEL",boost.defenseK);
		}
		if (boost.hpK > 0) {
			gap += "," + LangManager.inst.getText("JEWEL_BOOST_LABEL",boost.hpK);
		}
		return gap;
	}

}

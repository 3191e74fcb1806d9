/*
 * One row of the jewel-selection list in the power-up panel. It shows a jewel's name, effects and
 * a nested ComJewelEntity, plus one toggle button. The selection itself lives in
 * UIJewelPowerup.selectedJewel. A click only reports this row to UIJewelPowerup.onSelecterClick.
 * populateComponent then sets isSelected from whether the jewel is in that list. The isSelected
 * setter switches the button's label and skin.
 */
using UnityEngine;
using VALRARIX;
using UnityEngine.UI;
using System;

public class ComJewelPowerupListItem : ComponentBase,ScrollModel<BeanJewel>
{
	public ComGameButton selectBtn;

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

	private Action<ComJewelPowerupListItem> _selectCallback;

	private bool _isSelected;
	public UnityEngine.Object AttachedData{ get; set; }

	void Start(){


		ViewMgr.setButtonLabel (this.selectBtn.button, LangManager.inst.getText ("JEWEL_POWERUP_LIST_ITEM_BTN_UNSELECTED"));


		EventTriggerListener.Get(this.selectBtn.button.gameObject).onClick = this.onButtonClick;
		if(this._entity == null){
			// The entity is created lazily here and again in setJewel, because populateComponent
			// may run before Start.
			this._entity = ViewMgr.addComponentToContainer<ComJewelEntity>(this.jewelContainer);
		}

	}

	void Update(){

	}

	void OnGUI(){
		
	}

	private void onButtonClick(GameObject go){
		if (go == this.selectBtn.button.gameObject) {
			// The row does not toggle itself. The panel decides, using this row and its jewel.
			ViewMgr.Get<UIJewelPowerup> ().onSelecterClick (this);

		}
	}


	public float CellSize(){
		// Fixed row height used by the scroll list, taller than the main jewel list's 100.
		return 130;
	}

	public void populateComponent(BeanJewel jewel){
		this.setJewel (jewel);
		// Selection is derived from the panel's list each time, so a row given a new jewel shows
		// that jewel's state and not the previous one's.
		if (ViewMgr.Get<UIJewelPowerup> ().selectedJewel.IndexOf (jewel) == -1) {
			this.isSelected = false;
		} else {
			this.isSelected = true;
		}
	}


	public void setJewel(BeanJewel jewel){
		this._jewel = jewel;

		this.jewelNameTxt.text = LangManager.inst.getText("ITEM_NAME_" + jewel.typeId);	

		if(this._entity == null){
			this._entity = ViewMgr.addComponentToContainer<ComJewelEntity>(this.jewelContainer);
		}

		// Offense shows attack, crit rate and crit damage, with crit values scaled by 100 and
		// shown as "%". Defense hides the first line.
		if (this._jewel.type == JewelType.JEWEL_TYPE_OFFENSE) {
			this.effectTxt1.gameObject.SetActive(true);
			this.effectTxt1.text = LangManager.inst.getText ("JEWEL_EFFECT_ATTACK",this._jewel.totalEffect.attackK);
			this.effectTxt2.text = LangManager.inst.getText ("JEWEL_EFFECT_CRITICAL_RATE",this._jewel.totalEffect.criticalChanceK*100 + "%");
			this.effectTxt3.text = LangManager.inst.getText ("JEWEL_EFFECT_CRITICAL_HIT",this._jewel.totalEffect.criticalDamageK*100 + "%");
		} else if (this._jewel.type == JewelType.JEWEL_TYPE_DEFENSE) {
			this.effectTxt1.gameObject.SetActive(false);
			this.effectTxt2.text = LangManager.inst.getText ("JEWEL_EFFECT_DEFENSE",this._jewel.totalEffect.defenseK);
			this.effectTxt3.text = LangManager.inst.getText ("JEWEL_EFFECT_HP",this._jewel.totalEffect.hpK);

		}
		this._entity.GetComponent<ComJewelEntity>().setJewel(this._jewel);
	}


	/// <summary>
	/// Joins the positive attack, crit-damage, defense and HP boosts. Unlike the main list's
	/// version, crit chance is not included.
	/// </summary>
	private string getBoostStr(ConfigBoost boost){
		string gap = string.Empty;
		if (boost.attackK > 0) {
			gap += LangManager.inst.getText("JEWEL_BOOST_LABEL",boost.attackK);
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

	public BeanJewel getBeanJewel(){
		return this._jewel;
	}

	public bool isSelected{
		get{
			return this._isSelected;
		}
		set{
			this._isSelected = value;

			// Selected shows the "selected" label on a red skin. Unselected shows the default
			// label on a blue skin.
			if(this._isSelected == true){
				ViewMgr.setButtonLabel (this.selectBtn.button, LangManager.inst.getText ("JEWEL_POWERUP_LIST_ITEM_BTN_SELECTED"));
				this.selectBtn.changeSkin(ComGameButton.BTN_SKIN.RED);
			}else{
				ViewMgr.setButtonLabel (this.selectBtn.button, LangManager.inst.getText ("JEWEL_POWERUP_LIST_ITEM_BTN_UNSELECTED"));
				this.selectBtn.changeSkin(ComGameButton.BTN_SKIN.BLUE);
			}

		}
	}







}

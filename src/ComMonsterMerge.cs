/*
 * Pairs a target monster with one chosen material monster and, when the merge button is pressed,
 * runs whichever of combine, eat-to-evolve or eat-to-unlock-jewel the target allows with that
 * material. setMonster sets the target and clears the material. updateMaterial is called by the
 * selector or by a click on the material card; it sets, clears or swaps the material and records
 * the action from getAction. comSelecter is kept in step: when a different material replaces the
 * current one, the old one is handed back so its card is deselected. onButtonClick then acts on
 * the recorded action and reopens the monster detail view.
 */
using UnityEngine;
using PB;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class ComMonsterMerge : ComMonsterDetailBase {
	/// <summary>
	/// Action codes returned by getAction; -1 means the material fits none of them.
	/// </summary>
	public const int ACTION_COMBINE = 1;
	public const int ACTION_EAT_TO_EVOLVE = 2;
	public const int ACTION_EAT_TO_UNLOCK_JEWEL = 3;

	public Button powerUpBtn;
	public Text costTxt;
	public Text costLabel;
	public Image costIconImg;
	public Text descTxt;
	public Text desc2Txt;
	public Text resultTxt;
	public Text rateTxt;
	public Text sourceNameTxt;
	public Text targetNameTxt;
	public ComMonsterCard targetMonster;
	public ComMonsterCard sourceMonster;
	public ComMonsterSelecter comSelecter;
	private BeanMonster _target;
	private BeanMonster _source;
	/// <summary>
	/// Updated on every updateMaterial call, including the one that clears the material, so it can
	/// hold a stale value; onButtonClick only reads it when _source is set.
	/// </summary>
	public int action { get; private set; }

	void Start() {
		descTxt.text = LangManager.inst.getText("MERGE_PANEL_DESC_LABEL");
		desc2Txt.text = LangManager.inst.getText("MERGE_PANEL_DESC_2_LABEL");
		costLabel.text = LangManager.inst.getText("MERGE_PANEL_COST_LABEL");
		sourceNameTxt.text = string.Empty;
		ViewMgr.setButtonLabel(powerUpBtn, LangManager.inst.getText("MERGE_PANEL_MERGE_BUTTON"));
		EventTriggerListener.Get(powerUpBtn.gameObject).onClick = onButtonClick;
		IconMgr.setIconInImage(costIconImg, (int)ItemID.GOLD, false);
	}
		
	public override void setMonster(BeanMonster monster) {
		_target = monster;
		targetMonster.setBeanMonster(_target);
		sourceMonster.setBeanMonster(null);
		targetNameTxt.text = IconMgr.getDisplayName(_target.typeId);
		_source = null;
	}

	public override bool updateMaterial(BeanMonster material) {
		action = getAction(material.id);
		if (_source == null) {
			_source = material;
			sourceMonster.setBeanMonster(_source, onMaterialClick);
			sourceNameTxt.text = IconMgr.getDisplayName(_source.typeId);
			return true;
		} else if (_source == material) {
			_source = null;
			sourceMonster.setBeanMonster(null);
			sourceNameTxt.text = string.Empty;
			return true;
		} else {
			// Hands the previous material back to the selector, which flips that card's selected
			// flag, before the new one is stored.
			comSelecter.updateMaterial(_source);
			_source = material;
			sourceMonster.setBeanMonster(_source, onMaterialClick);
			sourceNameTxt.text = IconMgr.getDisplayName(_source.typeId);
			return true;
		}
	}

	void onMaterialClick(ComMonsterCard item) {
		BeanMonster bean = item.bean;
		// Clicking the shown material card passes the same bean back, so updateMaterial takes the
		// clearing branch and the selector then deselects that card.
		if (updateMaterial(bean)) {
			comSelecter.updateMaterial(bean);
		}
	}

	void OnGUI() {
	}

	public void onButtonClick(GameObject go) {
		if (go == powerUpBtn.gameObject && _target != null && _source != null) {
			switch (action) {
				case ACTION_COMBINE:
					GameUser.inst.modelMonster.combine(_target.id, _source.id, onCombine);
					break;
				
				case ACTION_EAT_TO_EVOLVE:
					_target.eatToEvolve(_source.id);
					ViewMgr.Close<UIMonsterBreakLimit>();
					ViewMgr.Open<UIMonsterDetail>();
					break;
				
				case ACTION_EAT_TO_UNLOCK_JEWEL:
					_target.eatToUnlockJewel(_source.id);
					ViewMgr.Close<UIMonsterUnlockJewel>();
					ViewMgr.Open<UIMonsterDetail>();
					break;
			}
		}
	}

	private void onCombine(BeanMonster beanMonster){
		GameData.getInst().currentBeanMonster = beanMonster;
		ViewMgr.Close<UIMonsterFuse>();
		ViewMgr.Open<UIMonsterDetail>();
	}

	/// <summary>
	/// Checked in a fixed priority: combine before evolve, evolve before jewel unlock. With no
	/// target or no match the result is -1.
	/// </summary>
	public int getAction(int id) {
		if (_target != null) {
			if (_target.canCombineWith(id)) {
				return ACTION_COMBINE;
			} else if (_target.canEatToEvolve(id)) {
				return ACTION_EAT_TO_EVOLVE;
			} else if (_target.canEatToUnlockJewel(id)) {
				return ACTION_EAT_TO_UNLOCK_JEWEL;
			}
		}
		return -1;
	}
}

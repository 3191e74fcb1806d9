/*
 * Lists the player's other monsters that can serve as material for the current monster and
 * forwards clicks to the paired detail component comInfo. setMonster rebuilds the card list,
 * filtered by whichever of the power-up, fuse, break-limit or unlock-jewel views is open; if none
 * is open, every other monster is listed. A click calls comInfo.updateMaterial and toggles the
 * card only when that returns true. This class's own updateMaterial is the reverse path, letting
 * comInfo flip a card by its bean.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ComMonsterSelecter : ComMonsterDetailBase {
	public Text titleTxt;
	public Transform container;
	public ComMonsterDetailBase comInfo;

	private BeanMonster _monster;
	private List<ComMonsterCard> _items;

	public ComMonsterSelecter() {
		_items = new List<ComMonsterCard>();
	}

	void Start() {
		titleTxt.text = LangManager.inst.getText("POWER_UP_SELECTER_LABEL");
	}

	public override void setMonster(BeanMonster monster) {
		_monster = monster;
		for (int i = 0; i < container.childCount; i++) {
			Destroy(container.GetChild(i).gameObject);
			_items.Clear();
		}

		foreach (BeanMonster bean in GameUser.inst.modelMonster.allMap.Values) {
			if (_monster != bean) {
				// The first open view in this order decides the filter, even if several are open.
				if (ViewMgr.Exist<UIMonsterPowerup>()) {
					if (!_monster.canEatToPowerUp(bean.id)) {
						continue;
					}
				}
				else if (ViewMgr.Exist<UIMonsterFuse>()) {
					if (!_monster.canCombineWith(bean.id)) {
						continue;
					}
				}
				else if (ViewMgr.Exist<UIMonsterBreakLimit>()) {
					if (!_monster.canEatToEvolve(bean.id)) {
						continue;
					}
				}
				else if (ViewMgr.Exist<UIMonsterUnlockJewel>()) {
					if (!_monster.canEatToUnlockJewel(bean.id)) {
						continue;
					}
				}
			
				ComMonsterCard card = ViewMgr.addComponentToContainer<ComMonsterCard>(container);
				card.GetComponent<ComMonsterCard>().setBeanMonster(bean, onMonsterClick);
				_items.Add(card.GetComponent<ComMonsterCard>());
			}
		}
	}

	public override bool updateMaterial(BeanMonster material) {
		foreach (ComMonsterCard item in _items) {
			if (item.bean == material) {
				item.isSelected = !item.isSelected;
				return true;
			}
		}
		return false;
	}

	protected void onMonsterClick(ComMonsterCard item) {
		BeanMonster bean = item.bean;
		// On a merge panel, a material with no valid action is rejected with a message; the
		// message chosen depends on whether the target can combine at all.
		if (comInfo is ComMonsterMerge) {
			BeanMonster targetBean = (comInfo as ComMonsterMerge).targetMonster.bean;
			int action = (comInfo as ComMonsterMerge).getAction(bean.id);
			if (action < 0) {
				if (targetBean.canCombine()) {
					UIInfoPanel.show("error", "Can not combine, should be same star", LangManager.inst.getText("BTN_OK"));
				} else {
					UIInfoPanel.show("error", "Can not transcend, should be 6*", LangManager.inst.getText("BTN_OK"));
				}
				return;
			}
		}

		if (comInfo.updateMaterial(item.bean)) {
			item.isSelected = !item.isSelected;
		}
	}

	void OnGUI() {
	}

	public void onButtonClick(GameObject go) {
	}
}

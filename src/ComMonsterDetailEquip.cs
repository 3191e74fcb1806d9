/*
 * A scroll list of the user's jewel inventory. The inventory is copied into _jewels, sorted, and
 * handed to ModelListScrollDelegate in Awake with 135 as a layout value. updateList refills and
 * re-sorts that same list instance, so RefreshCells shows the new order.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using PB;

public class ComMonsterDetailEquip : ComponentBase {
	private BeanMonster _bean;

	private List<BeanJewel> _jewels;	
	public ScrollView container;

	public ComMonsterDetailEquip() {
		_jewels = new List<BeanJewel>();
	}

	void Awake() {
		_jewels.Clear();
		for(int i=0; i<GameUser.inst.modelMonster.inventoryJewelList.Count; i++) {
			_jewels.Add(GameUser.inst.modelMonster.inventoryJewelList[i]);
		}
		_jewels.Sort(this.sortByRank);
		this.container.scrollDelegate = new ModelListScrollDelegate<BeanJewel, ComJewelListItem>(_jewels, 135, this);
	}

	/// <summary>
	/// Higher star comes first, then lower power, then lower id. For example, at equal stars, power
	/// 10 sorts before power 20.
	/// </summary>
	private int sortByRank(BeanJewel j1, BeanJewel j2) {
		int res = 0;

		if (j1.star < j2.star) {
			res = 1;
		} else if (j1.star > j2.star) {
			res = -1;
		} else if (j1.power > j2.power) {
			res = 1;
		} else if (j1.power < j2.power) {
			res = -1;
		} else if (j1.id > j2.id) {
			res = 1;
		} else if (j1.id < j2.id) {
			res = -1;
		} else {
			res = 0;
		}
		return res;
	}

	public void updateList(){
		_jewels.Clear();
		for(int i=0; i<GameUser.inst.modelMonster.inventoryJewelList.Count; i++) {
			_jewels.Add(GameUser.inst.modelMonster.inventoryJewelList[i]);
		}
		_jewels.Sort(this.sortByRank);
		this.container.RefreshCells();
	}

	// Use this for initialization
	void Start () {
		
	}

	public void setMonster(BeanMonster bean) {
		// Cells refresh even when the same bean is passed; the list is rebuilt only when the bean
		// changes.
		this.container.RefreshCells();

		if (this._bean == bean) {
			return;
		}

		this._bean = bean;

		this.updateList();

	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI(){

	}

}

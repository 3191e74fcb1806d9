/*
 * Mutable state of one special-shop slot. init overwrites its id, flags, cost and reward, so a
 * single instance can be refreshed in place. markBought and markUnlocked only set flags locally.
 */
using UnityEngine;
using PB;

public class SpecialShopSlot {
	public int slotId { get; private set; }
	public bool unlocked{get; private set;}
	public bool bought{ get; private set; }
	public PropertyItemBean cost{get; private set;}
	public PropertyItemBean reward{ get; private set; }
	public PropertyItemBean unlockCost { get; private set; }

	public SpecialShopSlot(){
	}

	public void init(int slotId, bool unlocked, bool bought, PropertyItemBean cost, PropertyItemBean reward){
		this.slotId = slotId;
		this.unlocked = unlocked;
		this.bought = bought;
		this.cost = cost;
		this.reward = reward;
	}

	public void markBought(){
		bought = true;
	}

	public void markUnlocked(){
		unlocked = true;
	}
}

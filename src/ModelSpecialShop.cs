/*
 * Mirrors the special shop's slots and refresh time from the user snapshot. unlock and buy mark
 * the slot locally before sending their RPC. refresh records server time at once, then rebuilds
 * the slots from the server response.
 */
using UnityEngine;
using VALRARIX;
using System.Collections.Generic;
using PB;
using System;

public class ModelSpecialShop {
	private long _lastRefreshTime;

	public List<SpecialShopSlot> slotList{ get; private set; }

	public long lastRefreshTime{
		get{ return _lastRefreshTime; }
	}

	public ModelSpecialShop(BeanUser user){
		// With no shop data, slotList stays null and lastRefreshTime stays 0.
		if (user.specialShop == null) {
			return;
		}
		initSlot (user.specialShop);
	}

	private void initSlot(BeanSpecialShop shop){
		_lastRefreshTime = (long)shop.lastRefreshTime;
		List<BeanSpecialShopSlot> slots = shop.slots;
		// The list is sized only on the first call, to the first slot count received; later
		// refreshes reuse the existing SpecialShopSlot objects and update them in place.
		if (slotList == null) {
			slotList = new List<SpecialShopSlot>(slots.Count);
			for (int i = 0; i < slots.Count; i++) {
				slotList.Add (null);
			}
		}
		foreach (var beanSlot in slots) {
			// Slot indexes are 1-based: index 3 goes to slotList[2]. An index above the first slot
			// count throws.
			if (slotList [beanSlot.index - 1] == null) {
				slotList [beanSlot.index - 1] = new SpecialShopSlot ();
			}
			
			slotList [beanSlot.index - 1].init (beanSlot.index, beanSlot.unlocked, beanSlot.bought,
				new PB.PropertyItemBean (beanSlot.cost),
				new PB.PropertyItemBean (beanSlot.reward));
		}
	}

	/// <summary>
	/// slotId is the 1-based slot index, as in initSlot.
	/// </summary>
	public void unlock(int slotId){
		slotList[slotId - 1].markUnlocked ();
		RpcCommandUnlockSpecialShopSlot command = new RpcCommandUnlockSpecialShopSlot (slotId);
		command.execute ();
	}

	public void buy(int slotId){
		slotList[slotId - 1].markBought();
		RpcCommandBuySpecialShopSlot command = new RpcCommandBuySpecialShopSlot (slotId);
		command.execute ();
	}

	public void refresh(bool useDiamond, Action onSuccess){
		// Set before the RPC returns. On success, initSlot replaces it with the server's
		// lastRefreshTime.
		_lastRefreshTime = RpcProxy.inst.getServerTimeMS();
		Action<RpcSuccessParam> onSuccessAction = (response) => {
			ResponseRefreshSpecialShop data = response.getBean<ResponseRefreshSpecialShop>();
			initSlot(data.specialShop);
			if(onSuccess != null){
				onSuccess();
			}
		};
		RpcCommandRefreshSpecialShop command = new RpcCommandRefreshSpecialShop (useDiamond, onSuccessAction);
		command.execute ();
	}
}

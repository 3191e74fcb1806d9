/*
 * Drives one shop tile. setItem fills the icon, price and description and picks a layout by tab,
 * and onClick routes a purchase by the item's kind. Real-money items go through the Unibill
 * biller, the daily free box through a timed claim, and other items spend local currency and then
 * send a shop RPC. Each path ends in tempRewardAnim, which flies icons from the tile and opens a
 * reward box for monsters or jewels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Unibill;

public class ComShopItem:ComponentBase {
	public Image iconImg;
	public Text priceTxt;
	public Text nameTxt;
	public Image itemImg;
	// monster
	public GameObject descContainerMonster;
	public Text monsterBonusTxt1;
	public Text monsterDescTxt;
	public Text monsterStarTxt1;
	public Text monsterStarTxt2;
	// monster short
	public GameObject descContainerMonsterShort;
	public Text monsterDescShortTxt;
	public Text monsterStarShortTxt1;
	public Text monsterStarShortTxt2;
	// normal
	public GameObject descContainerNormal;
	public Text normalDescTxt;
	public GameObject descContainerNormalDouble;
	public GameObject saleIcon;
	public Text normalDescTxtDouble;

	/// <summary>
	/// Checked in onClick, so a locked item ignores clicks.
	/// </summary>
	private bool _isLock = false;
	/// <summary>
	/// Set only by setItem, and read by onClick, onBuyEnd and the init methods, so setItem must run
	/// before the tile is clicked.
	/// </summary>
	private ConfigShopItem _item;
	private SpecialShopSlot _specialItem;
	/// <summary>
	/// True when the item id equals the global daily free box id. It switches the price text to a
	/// countdown and the click to a timed claim.
	/// </summary>
	private bool _isDailyFreeBox = false;

	private void Start () {
		EventTriggerListener.Get(gameObject).onClick = onClick;
		EventTriggerListener.Get(gameObject).onDown = onPressed;
		EventTriggerListener.Get(gameObject).onUp = onReleased;
		iconImg.preserveAspect = true;
	}

	private void onPressed(GameObject go){
		gameObject.transform.localScale = new Vector3(0.98f,0.98f, 1f);
	}

	private void onReleased(GameObject go)
	{
		gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	private void onClick(GameObject go){
		if(_isLock){
			return;
		}
		var modelTutorial = GameUser.inst.modelTutorial;
		// During the main tutorial only items 3 and 4 react, each granting a fixed tutorial
		// monster instead of buying; every other tile ignores the click.
		if(modelTutorial.isMainOn){
			if(_item.id == 4 || _item.id == 3){
				List<VALRARIX.BeanReward> tempTutorialRewards = null;
				if (_item.id == 4)
				{
					tempTutorialRewards = TutorialScript.addTutorialMonster(3034);
				}
				if (_item.id == 3)
				{
					tempTutorialRewards = TutorialScript.addTutorialMonster(3032);
				}
				tempRewardAnim(tempTutorialRewards, gameObject
					, onBuyEnd, _item.id);
			}
		}else{
			if(_specialItem != null){
			}else if(_item != null){
				// Tab 3 items are real-money products. The billing config must exist and
				// BillingHelper must allow the purchase; otherwise an error panel shows and
				// nothing is charged.
				if(_item.tab == 3){
					ConfigBillingProduct config = GamePropertyPool.inst.beanData.configBillingProductMap.ValueForKey(_item.billingProduct.id);
					if(config == null || !BillingHelper.canBuy(config.id)){
						UIInfoPanel.show(LangManager.inst.getText("UI_BILLING_ERROR_TITLE"), LangManager.inst.getText("UI_BILLING_ERROR_DESC"), LangManager.inst.getText("BTN_OK"));
						return;
					}
					ViewMgr.showLoading();
					Biller.Instance.Purchase(config.id, onBillingOK, onBillingFail);
				}else if(_isDailyFreeBox){
					// Claiming works only once the server clock reaches the next collect time; an
					// earlier click does nothing.
					if(GameUser.inst.nextCollectFreeMonsterTime <= RpcProxy.inst.getServerTimeMS()){
						RpcCommandBuyInShop cmd = new RpcCommandBuyInShop(_item.id, onBuySuccess);
						cmd.execute();
						ViewMgr.showLoading();
						GameUser.inst.onClaimFreeMonster();
					}
				}else if(GameUser.inst.property.isEnough(_item.cost)){
					// The cost is deducted locally before the RPC is sent, so the local balance
					// drops before any server reply.
					GameUser.inst.property.sub(_item.cost, ItemPurpose.SHOP);
					sendBuyRpc();
				}else{
					UIInfoPanel.show(LangManager.inst.getText("NOT_ENOUGH_RESOURCE_TITLE"), LangManager.inst.getText("NOT_ENOUGH_RESOURCE_DESC", IconMgr.getDisplayName(_item.cost.id)), LangManager.inst.getText("BTN_OK"));
				}
			}
		}
	}

	private void onBillingOK(){
		//Success
		ViewMgr.hideLoading();

		tempRewardAnim(_item.reward, gameObject, onBuyEnd);

		// Event 116 is the one onBuySuccess sends for gem rewards. initNormal then checks the
		// double-gem offer against purchasedList again.
		GameEventListener.inst.dispatchEvent( 116, null );
		initNormal();
	}

	private void onBillingFail(string reason){
		// A user cancel only hides the spinner; any other reason shows the billing error with the
		// reason in brackets.
		ViewMgr.hideLoading();
		//Failure
		if(reason == PurchaseFailureReason.UserCancelled.ToString()){

		}else{
			UIInfoPanel.show(LangManager.inst.getText("UI_BILLING_ERROR_TITLE"), LangManager.inst.getText("UI_BILLING_ERROR_DESC")+"("+reason+")", LangManager.inst.getText("BTN_OK"));
		}
	}

	private void sendBuyRpc(){
		ViewMgr.showLoading();
		// A waiting item gets the server's reward in onBuySuccess. Otherwise the RPC goes out with
		// no callback, and onBuySuccess receives a reward built from _item.reward after a tiny
		// delay, so both paths reach the same handler.
		if(_item.shouldWaitCallback()){
			RpcCommandBuyInShop cmd = new RpcCommandBuyInShop(_item.id, onBuySuccess);
			cmd.execute();
		}else{
			RpcCommandBuyInShop cmdDummy = new RpcCommandBuyInShop(_item.id, null);
			cmdDummy.execute();
			System.Action delayCall = delegate(){
				onBuySuccess( RpcOfflineUtil.createServerReward(_item.reward) );
			};
			RpcProxyDelegator.getInst().delayCall(0.0001f, delayCall);
		}
	}

	private void onBuySuccess(RpcSuccessParam data){
		VALRARIX.ResponseReward reward = data.getBean<VALRARIX.ResponseReward>();
		ViewMgr.hideLoading();
		GameUser.inst.addReward(reward.rewards, ItemPurpose.SHOP);

		GameUser.inst.modelQuest.onBuyFromShop(reward.rewards);

		tempRewardAnim(reward.rewards, gameObject, onBuyEnd, _item.id);

		// check is need update tab gem
		foreach (VALRARIX.BeanReward r in reward.rewards)
		{
			// Each gem, gold or energy item sends its own refresh event (116, 115 or 118), so a
			// reward holding two gem items sends 116 twice.
			foreach (VALRARIX.BeanItem bi in r.rewards)
			{
				if (bi.id == (int)ItemID.GEM)
				{
					GameEventListener.inst.dispatchEvent(116, null);
				}
				else if (bi.id == (int)ItemID.GOLD)
				{
					GameEventListener.inst.dispatchEvent(115, null);
				}
				else if (bi.id == (int)ItemID.ENERGY)
				{
					GameEventListener.inst.dispatchEvent(118, null);
				}
			}
		}
	}

	/// <summary>
	/// Copies protobuf items into BeanItem, with count becoming number, and forwards them to the
	/// BeanItem overload.
	/// </summary>
	public static void tempRewardAnim(List<PB.PropertyItemBean> rewards, GameObject flySource, System.Action onEnd = null){
		List<VALRARIX.BeanItem> items = new List<VALRARIX.BeanItem>();
		foreach(PB.PropertyItemBean p in rewards){
			VALRARIX.BeanItem pp = new VALRARIX.BeanItem();
			pp.id = p.id;
			pp.number = p.count;
			items.Add(pp);
		}
		tempRewardAnim(items, flySource, onEnd);
	}

	/// <summary>
	/// Wraps all items in one BeanReward; itemID stays -1, which selects the icon_egg_2 egg.
	/// </summary>
	public static void tempRewardAnim(List<VALRARIX.BeanItem> rewards, GameObject flySource, System.Action onEnd = null){
		List<VALRARIX.BeanReward> beanRewards = new List<VALRARIX.BeanReward>();
		VALRARIX.BeanReward beanReward = new VALRARIX.BeanReward();
		beanRewards.Add(beanReward);
		beanReward.rewards.AddRange(rewards);
		tempRewardAnim(beanRewards, flySource, onEnd);
	}

	/// <summary>
	/// Flies icons from flySource, then gathers monster and jewel rewards from all entries. If any
	/// are found, a UIBoxReward opens and receives onEnd; otherwise onEnd runs at once. For
	/// example, a reward of only gold fills neither list, so onEnd fires immediately.
	/// </summary>
	public static void tempRewardAnim(List<VALRARIX.BeanReward> rewards, GameObject flySource, System.Action onEnd = null, int itemID = -1){
		ViewMgr.createFlyItem(rewards, flySource);
		List<VALRARIX.BeanMonsterReward> monsterRewards = new List<VALRARIX.BeanMonsterReward>();
		List<VALRARIX.BeanJewel> jewelRewards = new List<VALRARIX.BeanJewel>();
		foreach(VALRARIX.BeanReward r in rewards){
			foreach(VALRARIX.BeanMonsterReward m in r.monsterReward){
				monsterRewards.Add(m);
			}
			foreach(VALRARIX.BeanJewel j in r.jewelRewards){
				jewelRewards.Add(j);
			}
		}
		UIBoxReward box = null;
		if(jewelRewards.Count > 0 || monsterRewards.Count > 0){
			box = ViewMgr.Open<UIBoxReward>(null, true);
			if(monsterRewards.Count > 0){
				// preload
				for (int i = 0; i < monsterRewards.Count; ++i)
				{
					var monsterConfig = GamePropertyPool.inst.beanData.configMonsterMap[monsterRewards[i].typeId];
					ResManager.instance.loadAsset<UnityEngine.GameObject>(monsterConfig.prefab, 0);
				}

				string tempEggIcon = "";

				// Items 1 and 3 use icon_egg_0; any other id, including the default -1, uses
				// icon_egg_2.
				if (itemID == 3 || itemID == 1)
				{
					tempEggIcon = "icon_egg_0";
				}
				else
				{
					tempEggIcon = "icon_egg_2";
				}

				box.initReward(monsterRewards, onEnd, true, tempEggIcon);
			}
			// With both monsters and jewels present, the same box gets two initReward calls,
			// monsters first.
			if(jewelRewards.Count > 0){
				box.initReward(jewelRewards, onEnd);
			}
		}else{
			if(onEnd != null)onEnd();
		}

	}

	private void onBuyEnd(){
		// Tries to skip the mini tutorial only when the player already owns at least one jewel.
		if(GameUser.inst.modelMonster.inventoryJewelList.Count > 0){
			TutorialScript.trySkipMiniTutorial(1024);
		}
		GameEventListener.inst.dispatchEvent(EventEx.EVENT_UI_BOXREWARD_OK, _item.id + "");
	}

	public void setItem(ConfigShopItem item){
		_item = item;
		_specialItem = null;
		_isDailyFreeBox = _item.id == GamePropertyPool.inst.beanData.beanGlobal.dailyFreeBox;

		ComTutorialName.setName(gameObject, "_shop_item_" + _item.id, true);

		IconMgr.setIconInImage(itemImg,item.iconName);
		// Tab 3 shows the store's localized price, centred with no cost icon. An item with no cost
		// shows the daily countdown or the claim label instead.
		if(item.tab == 3){
			iconImg.gameObject.SetActive(false);
			priceTxt.transform.localPosition = new Vector3(0f, priceTxt.transform.localPosition.y, 0);
			priceTxt.text = BillingHelper.getDisplayPrice(item.billingProduct.id);
		}else{
			if(item.cost != null){
				iconImg.gameObject.SetActive(true);
				IconMgr.setIconInImage(iconImg,item.cost.id);
				priceTxt.text = item.cost.count.ToString();
			}else{
				iconImg.gameObject.SetActive(false);
				priceTxt.transform.localPosition = new Vector3(0f, priceTxt.transform.localPosition.y, 0);
				updateDailyFree();
			}
		}

		if(item.tab == 1){
			initMonster();
		}else if(item.tab == 2){
			initJewel();
		}else{
			initNormal();
		}
	}

	private void initMonster(){
		descContainerNormal.SetActive(false);
		descContainerNormalDouble.SetActive(false);
		saleIcon.SetActive(false);
		nameTxt.text = LangManager.inst.getText("SHOP_ITEM_NAME_" + _item.id, _item.getNormalRewardCount ());
		// Each layout only deactivates the containers it doesn't use, so the container it uses
		// keeps whatever active state it had. Items with a star guarantee get the long monster
		// block with a bonus line; others get the short block.
		if (_item.starGuaranteed > 0)
		{
			descContainerMonsterShort.SetActive(false);
			monsterStarTxt1.text = _item.starMin + "";
			monsterStarTxt2.text = _item.starMax + "";
			monsterBonusTxt1.text = LangManager.inst.getText("SHOP_ITEM_DESC_MONSTER_BONUS_" + _item.id);
			monsterDescTxt.text = LangManager.inst.getText("SHOP_ITEM_DESC_MONSTER");
		}
		else
		{
			descContainerMonster.SetActive(false);
			monsterStarShortTxt1.text = _item.starMin + "";
			monsterStarShortTxt2.text = _item.starMax + "";
			monsterDescShortTxt.text = LangManager.inst.getText("SHOP_ITEM_DESC_MONSTER");
		}
	}

	private void initJewel(){
		descContainerMonster.SetActive(false);
		descContainerNormal.SetActive(false);
		descContainerNormalDouble.SetActive(false);
		saleIcon.SetActive(false);
		nameTxt.text = LangManager.inst.getText("SHOP_ITEM_NAME_" + _item.id, _item.getNormalRewardCount());
		monsterStarShortTxt1.text = _item.starMin + "";
		monsterStarShortTxt2.text = _item.starMax + "";
		monsterDescShortTxt.text = LangManager.inst.getText("SHOP_ITEM_DESC_JEWEL");
	}

	private void initNormal(){
		descContainerMonster.SetActive(false);
		descContainerMonsterShort.SetActive(false);
		descContainerNormalDouble.SetActive(false);
		saleIcon.SetActive(false);
		// Reward id 2 selects the gold texts, 1 the key texts and 19 the gem texts; any other id
		// leaves the name and description as they were.
		if(_item.getNormalRewardId() == 2){
			nameTxt.text = LangManager.inst.getText("SHOP_ITEM_NAME_GOLD", _item.getNormalRewardCount ());
			normalDescTxt.text = LangManager.inst.getText("SHOP_ITEM_DESC_GOLD", _item.getNormalRewardCount ());
		}else if(_item.getNormalRewardId() == 1){
			nameTxt.text = LangManager.inst.getText("SHOP_ITEM_NAME_KEY", _item.getNormalRewardCount ());
			normalDescTxt.text = LangManager.inst.getText("SHOP_ITEM_DESC_KEY", _item.getNormalRewardCount ());
		}else if(_item.getNormalRewardId() == 19){
			nameTxt.text = LangManager.inst.getText("SHOP_ITEM_NAME_GEMS", _item.getNormalRewardCount ());
			normalDescTxt.text = LangManager.inst.getText("SHOP_ITEM_DESC_GEMS", _item.getNormalRewardCount ());
			// hard code, check purchase list
			if(GameUser.inst.purchasedList != null && GameUser.inst.purchasedList.IndexOf(_item.billingProduct.id) <= -1)
			{
				// The doubled line shows only when purchasedList exists and lacks this product id;
				// a 100-gem item then shows 200.
				normalDescTxtDouble.text = LangManager.inst.getText("SHOP_ITEM_DESC_GEMS", _item.getNormalRewardCount() * 2);
				descContainerNormalDouble.SetActive(true);
				saleIcon.SetActive(true);
			}


		}

	}

	public bool isLock{
		get{ return _isLock;}
		set{
			_isLock = value;
			// Locking replaces the image, price and name. Unlocking only shows the cost icon
			// again, so the lock image and texts remain until setItem runs again.
			if(_isLock){
				IconMgr.setIconInImage(itemImg, "icon_lock");
				priceTxt.text = string.Empty;
				nameTxt.text = LangManager.inst.getText("UI_NORMAL_SHOP_LOCKED");
				iconImg.gameObject.SetActive(false);
			}else{
				iconImg.gameObject.SetActive(true);
			}
		}
	}

	private void updateDailyFree(){
		if(_isDailyFreeBox){
			// Milliseconds to the next claim divided by 1000, truncated toward zero. A time 90,500
			// ms ahead shows 90 s, and up to 999 ms past still gives 0 and keeps the countdown.
			// Only a full second past turns negative and shows the claim label.
			int offset = (int)((GameUser.inst.nextCollectFreeMonsterTime - RpcProxy.inst.getServerTimeMS())/1000L);
			if(offset < 0){
				priceTxt.text = LangManager.inst.getText("SHOP_ITEM_DAILY_MONSTER");
			}else{
				priceTxt.text = UtilDateTime.convertSToString(offset);
			}
		}
	}

	private void Update () {
		// Runs every frame so the countdown ticks; on tiles other than the daily box,
		// updateDailyFree does nothing.
		updateDailyFree();
	}
	
	private void OnGUI () {

	}
}

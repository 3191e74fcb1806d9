/*
 * Shows one food item in the monster feeding list and feeds it to the bound monster one unit per
 * click. setFood binds the monster and food and fills the icon, texts and XP value; updateCount
 * then hides the whole slot once the food count is zero. A click checks that the monster can eat,
 * takes one unit from the inventory, feeds it, plays an effect, notifies the feed view and
 * refreshes the count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using PB;
using VALRARIX;

public class ComFeedSlot : ComponentBase {
	public GameObject iconImg;
	public GameObject nameLabelTxt;
	public GameObject expLabel;
	public GameObject expTxt;
	public GameObject quantityTxt;
	public GameObject eatBtn;
	private PropertyItemBean _food;
	private BeanMonster _monster;
	
	// Use this for initialization
	void Start () {
		EventTriggerListener.Get(eatBtn).onClick = OnButtonClick;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){

	}

	public void setFood(BeanMonster monster, PropertyItemBean food) {
		_food = food;
		_monster = monster;
		Image foodImage = iconImg.GetComponent<Image>();
		IconMgr.setIconInImage(foodImage, _food.id);
		eatBtn.GetComponentInChildren<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_FOOD_EAT_BTN");
		nameLabelTxt.GetComponent<Text>().text = LangManager.inst.getText("ITEM_NAME_" + _food.id);
		expLabel.GetComponent<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_FOOD_EXP");
		expTxt.GetComponent<Text>().text = GamePropertyPool.inst.beanData.propertyFoodXPMap[_food.id].exp.ToString();
		updateCount();

        // Gives the eat button a per-food name, _ui_feed_use_ followed by the food id, so it can
        // be found by that name.
        ComTutorialName.setName(eatBtn.gameObject, "_ui_feed_use_" + food.id);		
	}

	private void updateCount() {
		quantityTxt.GetComponent<Text>().text = _food.count.ToString();
		if(_food.count>0){
			ViewMgr.setButtonEnabled(eatBtn.GetComponent<Button>(), true);
			gameObject.SetActive(true);
		}else{
			ViewMgr.setButtonEnabled(eatBtn.GetComponent<Button>(), false);
			gameObject.SetActive(false);
		}
	}

	protected void OnButtonClick(GameObject go)
	{
		if(go==eatBtn){
			if(!_monster.canFeed()){
				UIInfoPanel.show(LangManager.inst.getText("TITLE_CAN_NOT_EAT"),LangManager.inst.getText("DESC_CAN_NOT_EAT"),LangManager.inst.getText("BTN_CAN_NOT_EAT"));
				return;
			}
			if (_food.count > 0) {
				GameUser.inst.property.sub(_food.id, 1, ItemPurpose.FEED);
				_monster.eatFood(_food.id, 1);

				// The effect is parented under the icon and destroyed after 3 seconds.
				GameObject obj = AllPrefabs.inst.instantiateGameObject("eff");
				obj.transform.SetParent(iconImg.transform, false);

				
				GameObject.Destroy(obj, 3);
				ViewMgr.Get<UIMonsterFeed>().eatFood(_food.id);
				
				
				updateCount();

                UIMainScene.showReachMaxLvPanel();
			}
		}
	}
}

/*
 * Fills a list of food slots for the chosen monster from the player's food inventory and offers a
 * farm button for getting more. setMonster reuses existing child slots in order and creates
 * ComFeedSlot objects only for any shortfall. It then hides leftover children, so the container
 * can be refreshed any number of times.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComMonsterFeed : ComMonsterDetailBase {
	public GameObject   container;
	public GameObject   tilteTxt;
	public GameObject   farmBtn;

	private PropertyItemBean _item;
	private BeanMonster _monster;

	void Start()
	{
		// Only farmBtn is bound to this handler, so onButtonClick sees no other sender.
		EventTriggerListener.Get<GameObject>(farmBtn).onClick = onButtonClick;
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
	}
	
	void onButtonClick(GameObject go)
	{
		if (go == farmBtn)
		{
			if (GameUser.inst.isFarmUnlocked())
			{
				ViewMgr.Open<UINormalFarm>(null, true);
			}
			else
			{
				// The locked-farm panel puts the user's farm unlock level into its description.
				UIInfoPanel.show(LangManager.inst.getText("FARM_LOCK_TITLE"),
								 LangManager.inst.getText("FARM_LOCK_DESC", GameUser.inst.farmUnlockLevel),
								 LangManager.inst.getText("BTN_OK"));
			}
		}
	}
	
	public override void setMonster(BeanMonster monster){
		_monster = monster;

		tilteTxt.GetComponent<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_FEED_TITLE");
		farmBtn.GetComponentInChildren<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_FEED_FARM_BTN");

		Transform t = container.transform;

		// show food
		SortedDictionary<int, PropertyItemBean> foods = GameUser.inst.property.inventoryFood;
		int index = 0;
		foreach (var it in foods.Values)
		{
			// Index never reaches foods.Count inside this loop, so the else branch never runs;
			// surplus children from a longer earlier list are hidden after the loop.
			if (index < foods.Count)
			{
				GameObject go;
				if (index < t.childCount)
				{
					go = t.GetChild(index).gameObject;
				}
				else
				{
					go = AllPrefabs.inst.instantiateGameObject("ComFeedSlot");
					go.transform.SetParent(t, false);
				}
				// Scale is reset to 1 on every reuse or creation before the slot is shown.
				go.transform.localScale = new Vector3(1f, 1f, 1f);
				go.SetActive(true);
				go.GetComponent<ComFeedSlot>().setFood(_monster, it);
			}
			else
			{
				t.GetChild(index).gameObject.SetActive(false);
			}
			index++;
		}
		// Hides children left over from an earlier, longer food list. For example, 3 foods after 5
		// leaves children 3 and 4 hidden.
		for (; index < t.childCount; index++)
		{
			t.GetChild(index).gameObject.SetActive(false);
		}

		// Greys out the farm button while the farm is locked. The click handler still carries its
		// own locked branch.
		farmBtn.GetComponent<Button>().interactable = GameUser.inst.isFarmUnlocked();
	}
}

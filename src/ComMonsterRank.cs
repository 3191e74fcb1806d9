/*
 * Shows a monster's current star rank beside a preview of the next rank, lists the items the
 * rank-up costs, and performs the rank-up. setMonster stores the monster and creates the before
 * and after cards once. updateInfo then rebuilds the cost list from the rank config for star + 1.
 * It enables the rank button only when every cost item is held in enough quantity and the monster
 * can rank up. onButtonClick checks both again, subtracts the cost stored by the last updateInfo,
 * ranks up, opens the rank-up animation and closes the rank view.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class ComMonsterRank : ComMonsterDetailBase
{
	public Transform beforeContainer;
	public Transform afterContainer;
	public Button rankBtn;
	public Button combineBtn;
	public Button mBtnHelp;
	public Transform collectibleContainer;

	private BeanMonster _monster;
	private List<PropertyItemBean> _cost;
	private ComMonsterCard _before;
	private ComMonsterCard _after;

	void Start()
	{
		EventTriggerListener.Get(rankBtn.gameObject).onClick = onButtonClick;
		EventTriggerListener.Get(combineBtn.gameObject).onClick = onButtonClick;
		EventTriggerListener.Get(mBtnHelp.gameObject).onClick = onButtonClick;
		// The combine button starts hidden, so updateInfo relabels it only if something else
		// activates it.
		combineBtn.gameObject.SetActive(false);
	}

	void Update()
	{
	}

	void OnGUI()
	{
	}

	public void onButtonClick(GameObject go)
	{
		if (go == rankBtn.gameObject)
		{
			if (_monster.canRankUp())
			{
				// When the cost is not covered, nothing happens and no message is shown.
				if (GameUser.inst.property.isEnough(_cost))
				{
					GameUser.inst.property.sub(_cost, ItemPurpose.RANK_UP);
					_monster.rankUp();

					ViewMgr.Open<UIAnimRankup>().rankup(_monster);
					ViewMgr.Close<UIMonsterRank>();
				}
			}
			else
			{
				UIInfoPanel.show("error", "Can not RankUP", LangManager.inst.getText("BTN_OK"));
			}
		}
		else if (go == combineBtn.gameObject)
		{
			ViewMgr.Get<UIMonsterRank>().showCombine();
		}
		else if (go == mBtnHelp.gameObject)
		{
			UIInfoPanel.show(LangManager.inst.getText("RANK_UP_HELP_PANEL_TITLE"), LangManager.inst.getText("RANK_UP_HELP_PANEL_DESC"), LangManager.inst.getText("RANK_UP_HELP_OK_LABEL"));
		}
	}

	public void onItemClick(PropertyItemBean item)
	{

	}

	public override void setMonster(BeanMonster monster)
	{
		_monster = monster;
		// Both cards are created together on the first call and reused afterwards, so checking one
		// of them is enough.
		if (_before == null)
		{
			_before = ViewMgr.addComponentToContainer<ComMonsterCard>(beforeContainer);
			_after = ViewMgr.addComponentToContainer<ComMonsterCard>(afterContainer);
		}
		updateInfo();
	}

	void updateInfo()
	{
		if (combineBtn.gameObject.activeSelf)
		{
			combineBtn.GetComponentInChildren<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_RANK_COMBINE_BTN");
		}

		rankBtn.GetComponentInChildren<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_RANK_RANK_BTN");

		_before.setBeanMonster(_monster);
		_before.setStar(_monster.star);

		_after.setBeanMonster(_monster);

		// Cost is looked up by monster type and the next star; for example, a 3-star monster reads
		// the rank level 4 entry.
		PropertyMonsterRankLevel beanRank = GamePropertyPool.inst.beanData.getRankLevel(_monster.configMonster.monsterType, _monster.star + 1);
		_cost = beanRank.propertyCostList;
		bool isRankabled = true;

		// Old cost entries are removed before new ones are added; Destroy takes effect at the end
		// of the frame, so childCount stays stable while this loop runs.
		for (int i = 0; i < collectibleContainer.childCount; i++)
		{
			Destroy(collectibleContainer.GetChild(i).gameObject);
		}

		foreach (PropertyItemBean bean in _cost)
		{
			ComRequireItem item = ViewMgr.addComponentToContainer<ComRequireItem>(collectibleContainer);
			item.setItem(bean, onItemClick);
			item.nameTxt.SetActive(false);
			item.nameTxt.SetActive(false);
			// A single item short of its required count is enough to disable the rank button.
			if (GameUser.inst.property.getCount(bean.id) < bean.count)
			{
				isRankabled = false;
			}
		}

		_after.setStar(_monster.star + 1);
			
		// The preview card always shows power icon 0 and level 1, whatever the monster's current
		// values are.
		IconMgr.setIconInImage(_after.powerIcon, IconMgr.getMonsterPowerIcon(0));
		_after.levelTxt.GetComponent<Text>().text = LangManager.inst.getText("MONSTER_LV", 1);
		if (isRankabled && _monster.canRankUp())
		{
			ViewMgr.setButtonEnabled(rankBtn.GetComponent<Button>(), true);
		}
		else
		{
			ViewMgr.setButtonEnabled(rankBtn.GetComponent<Button>(), false);
		}
	}
}

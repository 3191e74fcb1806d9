/*
 * A panel that combines essences into another item. Start builds one slot per essence type, and
 * each slot reports clicks to onItemClick. onItemClick looks up the recipe and fills three
 * records: the source essence and its amount, the gold cost and the result with count 1. Update
 * enables the combine button each frame from the source id and stock. onButtonClick checks again,
 * subtracts locally, adds the result and sends an RpcCommandCombine. The back button returns to
 * the rank view.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;


using PB;

public class ComMonsterCombine : ComMonsterDetailBase {
    public GameObject titleTxt;
    public GameObject backBtn;
    public GameObject combineBtn;
    /// <summary>
    /// An id of 0 means no essence is chosen yet; Update and the click guard depend on this.
    /// </summary>
    private PropertyItemBean _itemSource = new PropertyItemBean();
    public GameObject essencesContainer;
    private List<ComEssencesSlot> _slotList;

    public GameObject sourceIcon;
    public GameObject targetIcon;
    public GameObject sourceNumberTxt;
    public GameObject targetNumberTxt;
    public GameObject costTxt;
    public GameObject coinIconImg;

    /// <summary>
    /// The recipe result; onItemClick always sets its count to 1.
    /// </summary>
    private PropertyItemBean _itemDst = new PropertyItemBean();

    /// <summary>
    /// The gold part of the recipe; its count is reset to 0 on every pick, so a recipe without gold
    /// costs nothing.
    /// </summary>
    private PropertyItemBean _coinCost = new PropertyItemBean();

    // Use this for initialization
    void Start() {
        EventTriggerListener.Get(this.backBtn).onClick = onButtonClick;
        EventTriggerListener.Get(this.combineBtn).onClick = onButtonClick;
        titleTxt.GetComponentInChildren<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_COMBINE_TITLE");
        combineBtn.GetComponentInChildren<Text>().text = LangManager.inst.getText("MONSTER_DETAIL_COMBINE_COMBINE_BTN");

        // The cost stays 0 until a recipe is picked.
        costTxt.GetComponent<Text>().text = "0";
        List<PropertyEssenceType> lstEssence = GamePropertyPool.inst.beanData.propertyEssenceTypeList;

        _slotList = new List<ComEssencesSlot>();
        for (int i = 0; i < lstEssence.Count; i++) {
            GameObject go = AllPrefabs.inst.instantiateGameObject("ComEssencesSlot");
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.SetParent(this.essencesContainer.transform, false);
            var slot = go.GetComponent<ComEssencesSlot>();
            string desc = LangManager.inst.getText("ESSENCE_TYPE_" + lstEssence[i].type);

            // Each slot gets the type's s, m and b values plus onItemClick as its click handler.
            slot.setEssences(desc, lstEssence[i].s, lstEssence[i].m, lstEssence[i].b, this.onItemClick);

            _slotList.Add(slot);
        }

        Image image = this.sourceIcon.GetComponent<Image>();
        IconMgr.setIconInImage(image, -1, true);
        IconMgr.autoScale(image, new Vector2(85, 85), true);

        image = this.coinIconImg.GetComponent<Image>();
        IconMgr.setIconInImage(image, (int)ItemID.GOLD, true);
        IconMgr.autoScale(image, new Vector2(40, 40), true);

        // Source, target and count labels stay hidden until a recipe is found.
        this.sourceIcon.SetActive(false);
        this.targetIcon.SetActive(false);
        this.sourceNumberTxt.SetActive(false);
        this.targetNumberTxt.SetActive(false);

        image = this.coinIconImg.GetComponent<Image>();
        IconMgr.setIconInImage(image, (int)ItemID.GOLD, true);
        IconMgr.autoScale(image, new Vector2(40, 40), true);
    }

    /// <summary>
    /// Counts are shown with an "x" prefix. The source count turns red when stock is short, for
    /// example owning 3 when the recipe needs 5. Every slot is then told the current source and
    /// result ids and which one is selected.
    /// </summary>
    private void updateSourceLabel() {
        sourceNumberTxt.GetComponent<Text>().text = "x" + _itemSource.count;
        targetNumberTxt.GetComponent<Text>().text = "x" + _itemDst.count;

        if (GameUser.inst.property.getCount(_itemSource.id) < _itemSource.count) {
            sourceNumberTxt.GetComponent<Text>().color = Color.red;
        } else {
            sourceNumberTxt.GetComponent<Text>().color = Color.white;
        }
        foreach (var item in _slotList) {
            item.updateById(_itemSource.id, _itemDst.id);
            item.setSelected(_itemSource.id);
        }
    }

    /// <summary>
    /// Picks the first recipe that lists this essence among its costs, with no further search.
    /// </summary>
    private void onItemClick(int essenceID) {
        // The break leaves only the inner loop, so the outer loop keeps scanning; a later recipe
        // that also lists this essence overwrites all fields, and the last match is the one shown.
        bool isFound = false;
        foreach (var combineBean in GamePropertyPool.inst.beanData.propertyCombineList) {
            foreach (var item in combineBean.propertyCostList) {
                if (item.id == essenceID) {
                    sourceIcon.SetActive(true);
                    targetIcon.SetActive(true);
                    sourceNumberTxt.SetActive(true);
                    targetNumberTxt.SetActive(true);
                    Image image = this.sourceIcon.GetComponent<Image>();
                    IconMgr.setIconInImage(image, essenceID, true);
                    IconMgr.autoScale(image, new Vector2(85, 85), true);
                    image = this.targetIcon.GetComponent<Image>();
                    IconMgr.setIconInImage(image, combineBean.id, true);
                    IconMgr.autoScale(image, new Vector2(85, 85), true);
                    _itemSource.id = essenceID;
                    // The cost text is reset here so that a recipe without gold does not keep the
                    // previous cost on screen.
                    _coinCost.count = 0;
                    costTxt.GetComponent<Text>().text = "0";
                    foreach (var item2 in combineBean.propertyCostList) {
                        // Gold is treated as the coin cost here; every other cost line
                        // overwrites the source count, so with several non-coin costs only the
                        // last one counts.
                        if (item2.id == (int)ItemID.GOLD) {
                            _coinCost.id = item2.id;
                            _coinCost.count = item2.count;
                            costTxt.GetComponent<Text>().text = item2.count.ToString();
                        } else {
                            _itemSource.count = item2.count;
                        }
                    }

                    _itemDst.id = combineBean.id;
                    _itemDst.count = 1;

                    updateSourceLabel();

                    isFound = true;
                    break;
                }
            }
        }
        // When no recipe matches, only an info panel is shown; the earlier selection is left
        // unchanged.
        if (!isFound) {
            string title = LangManager.inst.getText("MONSTER_DETAIL_COMBINE_ERROR_TITLE");
            string info = LangManager.inst.getText("MONSTER_DETAIL_COMBINE_ERROR_INFO");
            string okBtn = LangManager.inst.getText("MONSTER_DETAIL_COMBINE_ERROR_OK_BTN");
            UIInfoPanel.show(title, info,okBtn, null, false, null, null, null);
        }

    }

    // Update is called once per frame
    void Update() {
        // This runs every frame. The button stays disabled with no selection or too few essences;
        // gold is checked only when the button is clicked.
        if (_itemSource.id == 0) {
            ViewMgr.setButtonEnabled(combineBtn.GetComponent<Button>(), false);
        } else if (GameUser.inst.property.getCount(_itemSource.id) < _itemSource.count) {
            ViewMgr.setButtonEnabled(combineBtn.GetComponent<Button>(), false);
        } else {
            ViewMgr.setButtonEnabled(combineBtn.GetComponent<Button>(), true);
        }
    }

    void OnGUI() {
    }

    /**
	 * 监听ui触发
	 */
    public void onButtonClick(GameObject go) {
        // These are two separate ifs, not an else chain; a click matches at most one button.
        if (go == backBtn) {
            ViewMgr.Get<UIMonsterRank>().showRank();
        }
        if (go == combineBtn) {
            // Each guard returns silently: no selection, too few essences or too little gold.
            if (_itemSource.id <= 0) {
                return;
            }
            if (GameUser.inst.property.getCount(_itemSource.id) < _itemSource.count) {
                return;
            } 
            if(GameUser.inst.property.getCount(_coinCost.id) < _coinCost.count) {
                return;
            }
            // Stock changes locally first: the source amount and gold are subtracted and one
            // result is added, then the RPC sends the result id and count 1.
            GameUser.inst.property.sub(_itemSource.id, _itemSource.count, ItemPurpose.COMBINE);
            GameUser.inst.property.sub(_coinCost.id, _coinCost.count, ItemPurpose.COMBINE);
            GameUser.inst.property.addReward(_itemDst.id, 1, ItemPurpose.COMBINE);
            RpcCommandCombine command1 = new RpcCommandCombine(_itemDst.id, 1);
            command1.execute();

            // Refreshing the labels makes the red shortage state match the new stock.
            updateSourceLabel();
        }
    }
}

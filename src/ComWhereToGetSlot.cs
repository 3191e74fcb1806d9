/*
 * Fills one "where to get" row for an item and the mission that yields it, and sends the player to
 * the world map for that mission when its button is clicked. setItemAndMission has to run before a
 * click, because the click handler reads the mission ID it stores.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComWhereToGetSlot : ComponentBase {
    public GameObject iconImg;
    public GameObject nameLabelTxt;
    public GameObject mapLabelTxt;
    public GameObject goBtn;

    private int _itemID;
    private int _missionID;

	// Use this for initialization
	void Start () {
        EventTriggerListener.Get(goBtn).onClick = OnButtonClick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
    }

    /// <summary>
    /// Sets the icon scaled to 60x60, the item's localized name, and the mission label. The label
    /// key splits the mission ID at 10000: for example, 10203 gives "MISSION_1_203".
    /// </summary>
    public void setItemAndMission(int itemID, int missionID) {
        _itemID = itemID;
        _missionID = missionID;

        Image img = iconImg.GetComponent<Image>();
        IconMgr.setIconInImage(img, itemID);
        IconMgr.autoScale(img, new Vector2(60, 60));

        nameLabelTxt.GetComponent<Text>().text = LangManager.inst.getText("ITEM_NAME_" + _itemID);
        mapLabelTxt.GetComponent<Text>().text = LangManager.inst.getText("MISSION_" + missionID / 10000 + "_" + missionID % 10000);
    }

    protected void OnButtonClick(GameObject go) {
        // The same mission ID is passed twice, as both PvE entry arguments, before the scene
        // change.
        GameData.getInst().setEnterMode(GameData.ENTER_BATTLE_MODE.PVE, _missionID, _missionID);
        Helper.changeScene("worldMap");
    }
}

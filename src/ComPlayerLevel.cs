/*
 * Fills the player header with the level, the player name and the PvE leader's icon, and publishes
 * itself through the static inst property. Start also stores the thumbnail's world-space center in
 * defaultPosition and makes a tap on the thumbnail open the level-unlock popup.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComPlayerLevel : ComponentBase
{
    public Text levelTxt;
    public Text nameTxt;
    public Image thumbImg;
    public static Vector3 defaultPosition;

    public static ComPlayerLevel inst { get; private set; }

    void Start()
    {
        ComPlayerLevel.inst = this;
        levelTxt.text = "Lv." + GameUser.inst.property.level.ToString();
        IconMgr.setIconInImage(thumbImg, GameUser.inst.PvELeader.icon, false);
        updatePlayerName();

        // Computed once in Start, so defaultPosition keeps the first header's thumbnail position
        // until another instance starts.
        defaultPosition = ComFlyLayer.calcCenterToWorld(thumbImg.gameObject);

        EventTriggerListener.Get(thumbImg.gameObject).onClick = onClickHead;
    }

    protected void onClickHead(GameObject go)
    {
        debugAddXP(go);
        ViewMgr.Open<UIPopupLevelUnlock>();
    }

    void debugAddXP(GameObject go)
    {
    }

    public GameObject getFlyTarget()
    {
        return thumbImg.gameObject;
    }

    /// <summary>
    /// Public so other code can refresh the name after it changes, because Start sets it only once.
    /// </summary>
    public void updatePlayerName()
    {
        nameTxt.text = GameUser.inst.playerName;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
    }

    protected void OnButtonClick(GameObject go)
    {
    }
}

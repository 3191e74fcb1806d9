/*
 * Shows one day entry of the daily-dungeon list. setDungeon stores the dungeon bean, picks an icon
 * from the dungeon type, writes a localized day label from the first open day, and marks the entry
 * selected when that day equals UtilDateTime.dayWeek of the server date. The isSelected setter is
 * the one place that switches the label colour and the glow, so setDungeon and outside callers
 * both go through it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComDailyDungeonDayItem : ComponentBase
{
    public Image iconImg;
    public Image glowImg;
    public Text dayTxt;

    private Color NORMAL_COLOR = Color.white;
    /// <summary>
    /// Gold-yellow tint for the day label while selected; NORMAL_COLOR is used otherwise.
    /// </summary>
    private Color SELECTED_COLOR = new Color(250.0f/255, 195.0f/255, 0.0f/255);

    private bool _isSelected;
    private BeanDungeon _bean;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnGUI()
    {
    }

    public void setDungeon(BeanDungeon bean)
    {
        _bean = bean;

        int level = -1;
        // A type other than these four matches no case and leaves the icon unchanged.
        switch (_bean.configDungeon.type)
        {
            case "normal":
                // For normal dungeons the icon id is the first reward id of the last entry in
                // levels, so neither list may be empty.
                level = _bean.configDungeon.levels[_bean.configDungeon.levels.Count - 1].rewardIdList[0];
                IconMgr.setIconInImage(iconImg, level);
                break;
            case "food":
                IconMgr.setIconInImage(iconImg, (int)ItemID.GOLD);
                break;
            case "gold":
                IconMgr.setIconInImage(iconImg, "icon_gold_3");
                break;
            case "jewel":
                IconMgr.setIconInImage(iconImg, "icon_chest_2");
                break;
        }

        int day = _bean.configDungeon.openDayList[0];
        // Keys are offset by one: an open day of 3 reads the text for DAILY_DUNGEON_DAY_2.
        dayTxt.text = LangManager.inst.getText("DAILY_DUNGEON_DAY_" + (day - 1));

        if (day == UtilDateTime.dayWeek(RpcProxy.inst.getServerDate()))
        {
            isSelected = true;
        }
        else
        {
            isSelected = false;
        }
    }

    public BeanDungeon bean
    {
        get
        {
            return _bean;
        }
    }

    public bool isSelected
    {
        get
        {
            return _isSelected;
        }
        set
        {
            _isSelected = value;

            if (_isSelected)
            {
                dayTxt.color = SELECTED_COLOR;
                glowImg.gameObject.SetActive(true);
            }
            else
            {
                dayTxt.color = NORMAL_COLOR;
                glowImg.gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Shows one essence family as small, middle and big icons, each with its owned count, plus a name.
 * setEssences stores each item id in its icon's GameButton data and keeps the click callback; a
 * click reads that id back and hands it to the callback. setSelected highlights the icon whose id
 * matches. updateById refreshes the count of any icon whose id equals either of two given ids.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComEssencesSlot : ComponentBase
{
    public GameObject iconS;//1x1
    public GameObject iconM;//2x2
    public GameObject iconB;//4x4

    public GameObject numberS;//1x1
    public GameObject numberM;//2x2
    public GameObject numberB;//4x4

    public GameObject selectedIconS;
    public GameObject selectedIconM;
    public GameObject selectedIconB;

    public GameObject nameTxt;

    private System.Action<int> _callback;

    void Start()
    {
        EventTriggerListener.Get(iconS).onClick = onEssenceClick;
        EventTriggerListener.Get(iconM).onClick = onEssenceClick;
        EventTriggerListener.Get(iconB).onClick = onEssenceClick;

        selectedIconS.SetActive(false);
        selectedIconM.SetActive(false);
        selectedIconB.SetActive(false);
    }

    void onEssenceClick(GameObject go)
    {
        // data is unboxed as an int, so setEssences must have filled it before an icon is clicked.
        int essenceID = (int)go.GetComponent<GameButton>().data;

        if (_callback != null)
        {
            _callback(essenceID);
        }
    }

    void Update()
    {
    }

    void OnGUI()
    {

    }

    public void setSelected(int essenceID)
    {
        // All markers are cleared first. If two sizes share an id, only the first match in S, M, B
        // order is highlighted; an id with no match leaves all markers hidden.
        selectedIconS.SetActive(false);
        selectedIconM.SetActive(false);
        selectedIconB.SetActive(false);

        if ((int)iconS.GetComponent<GameButton>().data == essenceID)
        {
            selectedIconS.SetActive(true);
        }
        else if ((int)iconM.GetComponent<GameButton>().data == essenceID)
        {
            selectedIconM.SetActive(true);
        }
        else if ((int)iconB.GetComponent<GameButton>().data == essenceID)
        {
            selectedIconB.SetActive(true);
        }
    }

    private void setEssence(GameObject container, int essenceID)
    {
        IconMgr.setIconInImage(container.GetComponent<Image>(), essenceID, true);
        // Each icon is scaled to fit an 80×80 box.
        IconMgr.autoScale(container.GetComponent<Image>(), new Vector2(80, 80), true);
    }

    public void setEssences(string name, int smallID, int middleID, int bigID, System.Action<int> onItemClick)
    {
        iconS.GetComponent<GameButton>().data = smallID;
        iconM.GetComponent<GameButton>().data = middleID;
        iconB.GetComponent<GameButton>().data = bigID;

        numberS.GetComponent<Text>().text = "x" + GameUser.inst.property.getCount(smallID);
        numberM.GetComponent<Text>().text = "x" + GameUser.inst.property.getCount(middleID);
        numberB.GetComponent<Text>().text = "x" + GameUser.inst.property.getCount(bigID);

        setEssence(iconS, smallID);
        setEssence(iconM, middleID);
        setEssence(iconB, bigID);

        nameTxt.GetComponent<Text>().text = name;
        _callback = onItemClick;
    }

    public void updateById(int source, int dst)
    {
        // Example: updateById(101, 102) rewrites any of the three counts whose id is 101 or 102
        // and leaves the other counts untouched.
        int itemID = (int)iconS.GetComponent<GameButton>().data;
        if (itemID == source || itemID == dst)
        {
            numberS.GetComponent<Text>().text = "x" + GameUser.inst.property.getCount(itemID);
        }
        itemID = (int)iconM.GetComponent<GameButton>().data;
        if (itemID == source || itemID == dst)
        {
            numberM.GetComponent<Text>().text = "x" + GameUser.inst.property.getCount(itemID);
        }
        itemID = (int)iconB.GetComponent<GameButton>().data;
        if (itemID == source || itemID == dst)
        {
            numberB.GetComponent<Text>().text = "x" + GameUser.inst.property.getCount(itemID);
        }
    }
}

/*
 * Shows one reward as an icon looked up by item id and a count such as x5, both set through
 * setItem.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComMissionHelpRewardItem : ComponentBase
{
    public Image iconImg;
    public Text countTxt;
    PropertyItemBean _item;

    void Start()
    {
    }
    void Update()
    {
    }
    void OnGUI()
    {
    }

    public void setItem(PropertyItemBean item)
    {
        _item = item;
        countTxt.text = "x" + _item.count;
        IconMgr.setIconInImage(iconImg, _item.id);
    }
}

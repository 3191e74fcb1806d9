/*
 * Shows one required item: its icon, its name key, the owned count against the required count, and
 * stars for essences. Tapping the icon passes the item to a callback, but only when setItem is
 * called with an onClick argument, because only that overload binds the click.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using PB;
using System.Collections.Generic;

public class ComRequireItem : ComponentBase {
    public GameObject iconBtn;
    public GameObject nameTxt;
    public GameObject numberTxt;
    public GameObject starContainer;

    private Action<PropertyItemBean> _callback;
    private List<GameObject> _stars;

    /// <summary>
    /// Also read by updateCount and returned by getItem.
    /// </summary>
    private PropertyItemBean _item;

    /// <summary>
    /// Color restored when enough is owned. It is captured from the number text on every setItem
    /// call.
    /// </summary>
    private Color _originColor;

    public ComRequireItem()
    {
        _stars = new List<GameObject>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI(){
    }

    protected void OnButtonClick(GameObject go)
    {
        if (go == iconBtn)
        {
            if (_callback != null)
            {
                _callback(_item);
            }
        }
    }

    /// <summary>
    /// Binds the icon click before delegating, so items set only through the one-argument overload
    /// stay inert.
    /// </summary>
    public void setItem(PropertyItemBean item, Action<PropertyItemBean> onClick)
    {
        EventTriggerListener.Get(iconBtn).onClick = OnButtonClick;
        _callback = onClick;
        setItem(item);
    }

    /// <summary>
    /// A null item shows the coin icon with empty texts. Otherwise the name text receives the key
    /// "item_" plus the id, and essences get their star count from configEssenceMap.
    /// </summary>
    public void setItem(PropertyItemBean item){
        _item = item;
        _originColor = numberTxt.GetComponent<Text>().color;
        setStar(0);
        if (_item == null)
        {
            IconMgr.setIconInImage(iconBtn.GetComponent<Image>(), "icon_coin", false);
            nameTxt.GetComponent<Text>().text = string.Empty;
            numberTxt.GetComponent<Text>().text = string.Empty;
        }
        else
        {
            IconMgr.setIconInImage(iconBtn.GetComponent<Image>(), _item.id, false);
            nameTxt.GetComponent<Text>().text = "item_" + _item.id;
            updateCount();
            if (IDToType.isEssence(_item.id))
            {
                setStar(GamePropertyPool.inst.beanData.configEssenceMap[_item.id].star);
            }
        }
    }

    public void setStar(int starCount)
    {
        // Existing stars are destroyed first, so repeated calls do not stack stars.
        for (int i = 0; i < starContainer.transform.childCount; i++)
        {
            Destroy(starContainer.transform.GetChild(i).gameObject);
        }
        // Both 0 and -1 mean that no stars are shown.
        if (starCount == -1 || starCount == 0)
        {
            return;
        }
        for (int i = starCount - 1; i >= 0; i--)
        {
            ComStar star = ViewMgr.addComponentToContainer<ComStar>(starContainer.transform);
            star.show(true);
        }
    }

    /// <summary>
    /// A required count of -1 means no requirement, so only the owned amount is shown. Otherwise
    /// the text reads owned/required, for example 3 owned of 5 shows "3/5" in white, and 5 or more
    /// owned restores the original color. Requires a non-null _item.
    /// </summary>
    public void updateCount()
    {
        int count = GameUser.inst.property.getCount(_item.id);
        if (_item.count == -1)
        {
            numberTxt.GetComponent<Text>().text = count.ToString();
            numberTxt.GetComponent<Text>().color = _originColor;
        }
        else
        {
            numberTxt.GetComponent<Text>().text = count + "/" + _item.count;
            if (count < _item.count)
            {
                numberTxt.GetComponent<Text>().color = Color.white;
            }
            else
            {
                numberTxt.GetComponent<Text>().color = _originColor;
            }
        }
    }

    public PropertyItemBean getItem()
    {
        return _item;
    }
}

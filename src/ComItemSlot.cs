/*
 * Shows one inventory item in a slot: its icon, a name key built from its id and its count. The
 * two-argument setItem wires the icon's click listener and stores the callback, then draws through
 * the one-argument setItem. Later clicks on the icon pass back whichever item was stored last.
 * updateCount redraws only the count, after the stored item's count has changed.
 */
using PB;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ComItemSlot : ComponentBase
{
    public GameObject iconBtn;
    public GameObject nameTxt;
    public GameObject numberTxt;
    public GameObject starContainer;

    /// <summary>
    /// Set only by the two-argument setItem. A click does nothing while it is null.
    /// </summary>
    private Action<PropertyItemBean> _callback;

    private List<GameObject> _stars;
    private PropertyItemBean _item;

    public ComItemSlot()
    {
        this._stars = new List<GameObject>();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnGUI()
    {

    }

    protected void OnButtonClick(GameObject go)
    {
        // The stored item is passed as it is, so an item cleared by setItem(null) reaches the
        // callback as null.
        if (go == this.iconBtn && this._callback != null) {
            this._callback(this._item);
        }
    }

    public void setItem(PropertyItemBean item, Action<PropertyItemBean> onClick)
    {
        // Assigning onClick replaces any earlier handler, so repeated calls do not stack
        // listeners.
        EventTriggerListener.Get(this.iconBtn).onClick = this.OnButtonClick;

        this._callback = onClick;

        this.setItem(item);
    }

    public void setItem(PropertyItemBean item)
    {
        this._item = item;
        // A null item shows the fallback "icon_coin" image and blanks both texts instead of
        // clearing the slot.
        if (this._item == null) {
			IconMgr.setIconInImage(this.iconBtn.GetComponent<Image>(), "icon_coin", true, true);
            this.nameTxt.GetComponent<Text>().text = string.Empty;
            this.numberTxt.GetComponent<Text>().text = string.Empty;
        } else {
            IconMgr.setIconInImage(this.iconBtn.GetComponent<Image>(), this._item.id, true, true);
            // The name is a raw key, not localized text. For example, id 1001 shows "item_1001".
            this.nameTxt.GetComponent<Text>().text = "item_" + this._item.id;
            this.numberTxt.GetComponent<Text>().text = this._item.count.ToString();
        }
    }

    public void updateCount()
    {
        this.numberTxt.GetComponent<Text>().text = this._item.count.ToString();
    }

    public PropertyItemBean getItem()
    {
        return this._item;
    }
}

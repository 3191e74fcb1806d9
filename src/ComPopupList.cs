/*
 * Drop-down selector that builds one entry per PopupListData and reports a new selection through a
 * callback. Opening and closing are animated by tweening the container's VerticalLayoutGroup. At
 * value 0 the entries are stacked on top of each other under the button, and at value 1 they are
 * spread out below it. The list button and the background image both toggle the list. Picking an
 * entry closes the list and goes through changeValue, which updates the label and fires the
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Collections.Generic;

public class ComPopupList : ComponentBase
{
    public GameObject listBtn;
    public GameObject bgImg;
    public GameObject valueTxt;
    public GameObject container;

    private List<PopupListData> _data;
    private VerticalLayoutGroup _layout;
    /// <summary>
    /// Tracks which way the next toggle should animate; openList and closeList set it before their
    /// tween starts.
    /// </summary>
    private bool _isOpen = false;
    private PopupListData _selectedData;
    private Action<PopupListData> _callback;

    // Use this for initialization
    void Start()
    {
        if (listBtn != null)
        {
            EventTriggerListener.Get(listBtn).onClick = OnButtonClick;
        }
        if(bgImg!=null){
            EventTriggerListener.Get(bgImg).onClick = OnButtonClick;
        }
        _layout = container.GetComponent<VerticalLayoutGroup>();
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
        if (go == listBtn || go == bgImg)
        {
            if (_isOpen)
            {
                closeList();
            }
            else
            {
                openList();
            }
        }
    }

    private void openList()
    {
        _isOpen = true;
        var t = DOTween.To(tweening, 0, 1, 0.3f);
    }

    /// <summary>
    /// Maps tween progress to layout values. At 0 the padding is top 0 and bottom -10 and the
    /// spacing is -40, so the entries are collapsed. At 1 the padding is top 50 and bottom 0 and
    /// the spacing is 0. The arrow image turns from 0 to 180 degrees on the same value.
    /// </summary>
    private void tweening(float value)
    {
        _layout.padding.top = (int)(50 * value);
        _layout.padding.bottom = -10 + (int)(10 * value);
        _layout.spacing = -40 * (1 - value);
        listBtn.transform.Find("Image").transform.localRotation = Quaternion.Euler(0, 0, value * 180);
    }

    private void closeList()
    {
        _isOpen = false;
        var t = DOTween.To(tweening, 1, 0, 0.3f);
    }

    /// <summary>
    /// An out-of-range defaultIndex falls back to 0. The default is applied only while nothing is
    /// selected yet, so later calls keep the earlier selection.
    /// </summary>
    public void setData(List<PopupListData> data, Action<PopupListData> callback, int defaultIndex = 0)
    {
        if (defaultIndex >= data.Count)
        {
            defaultIndex = 0;
        }
        _callback = callback;
        _data = data;
        for (int i = 0; i < container.transform.childCount; i++)
        {
            // Clears the entries from the previous setData call before new ones are created.
            Destroy(container.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _data.Count; i++)
        {
            PopupListData d = _data[i];
            if (_selectedData == null && i == defaultIndex)
            {
                changeValue(d);
            }
            GameObject obj = AllPrefabs.inst.instantiateGameObject("ComPopupListEntry");
            obj.GetComponent<GameButton>().data = d;
            obj.transform.Find("Text").gameObject.GetComponent<Text>().text = d.label;
            obj.transform.SetParent(container.transform, false);
            EventTriggerListener.Get(obj).onClick = onEntryClick;
        }
        if (_layout == null)
        {
            _layout = container.GetComponent<VerticalLayoutGroup>();
        }
        // Puts the layout in the collapsed state that tweening produces at value 0.
        _layout.padding.top = 0;
        _layout.spacing = -40;
        _layout.padding.bottom = -10;
    }

    /// <summary>
    /// Selecting the entry that is already selected returns early, so the callback fires only on a
    /// real change.
    /// </summary>
    private void changeValue(PopupListData data)
    {
        if (_selectedData == data)
        {
            return;
        }
        _selectedData = data;
        valueTxt.GetComponent<Text>().text = _selectedData.label;
        if (_callback != null)
        {
            _callback.Invoke(data);
        }
    }

    public PopupListData currentData
    {
        get
        {
            return _selectedData;
        }
        set
        {
            changeValue(value);
        }
    }

    /// <summary>
    /// The entry's GameButton.data holds the PopupListData that setData attached to it.
    /// </summary>
    private void onEntryClick(GameObject go)
    {
        PopupListData d = (go.GetComponent<GameButton>().data as PopupListData);
        closeList();
        currentData = d;
    }
}

public class PopupListData {
    public int index;
    public string label;
    public object data;
}

/*
 * Lists the missions where an item can be obtained, reusing slot objects. setItem reads the item's
 * mission ids from propertyItemMission and fills the existing children in order. It creates
 * ComWhereToGetSlot prefabs when there are more missions than children, and hides the leftover
 * children. The back button calls whichever callback the last setItem stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComWhereToGetList : ComMonsterDetailBase
{
    public GameObject container;
    public GameObject tilteTxt;
    public GameObject backBtn;
    private int _itemID;
    private System.Action _backCallback;

    // Use this for initialization
    void Start()
    {
        EventTriggerListener.Get(backBtn).onClick = onBackClick;
    }
    

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
    }

    public void onBackClick(GameObject go)
    {
        if (_backCallback != null)
        {
            _backCallback();
        }
    }

    public void setItem(int itemID, System.Action backCallback)
    {
        _itemID = itemID;
        _backCallback = backCallback;
        Transform parentTran = container.transform;
        // The indexer throws when the item id has no entry in the map.
        List<int> missionList = GamePropertyPool.inst.beanData.propertyItemMission[_itemID];
        // Loops over the larger count: e.g. 3 children and 5 missions reuse 3 slots and create 2,
        // while 5 children and 3 missions hide the last 2.
        var maxCount = Mathf.Max(parentTran.childCount, missionList.Count);
        for (int i = 0; i < maxCount; i++)
        {
            if (i < missionList.Count)
            {
                GameObject slot;
                if (i < parentTran.childCount)
                {
                    slot = parentTran.GetChild(i).gameObject;
                }
                else
                {
                    slot = AllPrefabs.inst.instantiateGameObject("ComWhereToGetSlot");
                    slot.transform.SetParent(parentTran, false);
                    slot.transform.localScale = new Vector3(1, 1, 1);
                }
                slot.SetActive(true);
                slot.GetComponent<ComWhereToGetSlot>().setItemAndMission(_itemID, missionList[i]);
            }
            else
            {
                parentTran.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}

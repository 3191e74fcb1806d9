/*
 * Lists tower levels and shows the selected level's details in a ComTowerLevel inside
 * mRightContainer. OnStarted adds items from the highest visible level down, showing up to six
 * levels past currentUnlockLevel. It selects the level at that index and scrolls it into view.
 * setLevel ignores a repeat selection; otherwise it loads levels[level - 1] into the detail panel
 * and moves the highlight. OnStarted reads _topbar, so OnOpened must have added it first.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class UINormalTower : BaseUINormalTowerView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    private ComTowerLevel _level;
    private ComTowerListItem _selectedItem;

    public UINormalTower()
    {
    }

    public void onAppear()
    {
        this.gameObject.SetActive(true);
    }

    public void onDisappear()
    {
        this.gameObject.SetActive(false);
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
        this._topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(base.transform, null);
        EventTriggerListener.Get(this._topbar.backBtn.gameObject).onClick = new EventTriggerListenerCore<GameObject>.VoidDelegate(this.OnButtonClick);
        if (this._level == null)
        {
            this._level = ViewMgr.addComponentToContainer<ComTowerLevel>(this.mRightContainer, null);
        }
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == this._topbar.backBtn.gameObject)
        {
            // Needs an open UINormalInstanceMap, which is resumed before this view closes.
            ViewMgr.Get<UINormalInstanceMap>().resume();
            ViewMgr.Close<UINormalTower>(null, true);
            return;
        }
        
    }

    public void setLevel(ComTowerListItem item)
    {
        if (this._selectedItem == item)
        {
            return;
        }
        if (this._level == null)
        {
            this._level = ViewMgr.addComponentToContainer<ComTowerLevel>(this.mRightContainer, null);
        }
        this._level.setConfig(GameUser.inst.modelTower.configTower.levels[item.level - 1]);
        if (this._selectedItem != null)
        {
            this._selectedItem.isSelected = false;
        }
        this._selectedItem = item;
        this._selectedItem.isSelected = true;
    }

    protected override void OnStarted()
    {
        SetBackgroundOverlay("monsterList_bg");
        this._topbar.titleTxt.text = LangManager.inst.getText("NORMAL_TOWER_TITLE", new object[0]);
        ModelTower modelTower = GameUser.inst.modelTower;
        // For example, 20 levels with currentUnlockLevel 3 give 9 items, levels 9 down to 1, and
        // level 4 is the one selected.
        int num = Mathf.Min(modelTower.configTower.levels.Count, modelTower.currentUnlockLevel + 6);
        for (int i = 0; i < num; i++)
        {
            ComTowerListItem item = ViewMgr.addComponentToContainer<ComTowerListItem>(mEntryContainer, null);
            item.setLevel(num - i);
            if (item.level - 1 == modelTower.currentUnlockLevel)
            {
                this.setLevel(item);
                // Reads the item's position 0.1 s later. If it is more than 500 units from the
                // top, the list jumps so the item sits 100 units below it; for example, y -800
                // moves the container to 700.
                RpcProxyDelegator.getInst().delayCall(0.1f, delegate
                {
                    if (Mathf.Abs(item.transform.localPosition.y) > 500)
                        mEntryContainer.DOLocalMoveY(-item.transform.localPosition.y - 100, 0, false);
                });
            }
        }
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
    }

    protected void OnDestroy()
    {
    }
}

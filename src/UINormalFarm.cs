/*
 * Runs the farm screen, with one farm item per tree config. Items are reused across refreshes, and
 * any extra items are hidden. While the view is shown, the main scene stage is paused. It resumes
 * when the view disappears or the back button closes it. flushData runs on both open and start,
 * and the reuse logic keeps the second run from adding duplicates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PB;
using DG.Tweening;

public class UINormalFarm : BaseUINormalFarmView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    private BeanMonster _bean;
    /// <summary>
    /// Created together with the object, so the flushData call in OnOpened can add items before
    /// OnStarted runs.
    /// </summary>
    private List<ComFarmItem> _items = new List<ComFarmItem>();

    public UINormalFarm()
    {
    }

    public void onAppear()
    {
        gameObject.SetActive(true);

        // The stage is touched only if the main scene view exists, so the farm also works without
        // it.
        if (ViewMgr.Exist<UIMainScene>())
        {
            ViewMgr.Get<UIMainScene>().pauseStage();
        }
    }

    public void onDisappear()
    {
        gameObject.SetActive(false);

        if(ViewMgr.Exist<UIMainScene>())
        {
            ViewMgr.Get<UIMainScene>().resumeStage();
        }
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();

        flushData();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == _topbar.backBtn.gameObject)
        {
            // Undoes the pause made in onAppear before the view closes.
            if (ViewMgr.Exist<UIMainScene>())
            {
                ViewMgr.Get<UIMainScene>().resumeStage();
            }

            ViewMgr.Close<UINormalFarm>(null, true);
        }
        else
            return;
    }

    private void setCurrentMonster(BeanMonster bean)
    {
        _bean = bean;
    }

    /// <summary>
    /// Destroys every child of the entry container and snaps it back to local x 0 with a
    /// zero-length tween.
    /// </summary>
    private void clearItems()
    {
        for (int i = 0; i < mEntryContainer.childCount; i++)
        {
            Destroy(mEntryContainer.transform.GetChild(i).gameObject);
        }

        mEntryContainer.GetComponent<RectTransform>().DOLocalMoveX(0, 0, false);
    }

    protected override void OnStarted()
    {
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);

        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;

        setCurrentMonster(GameData.getInst().currentBeanMonster);

        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_FARM_TITLE");

        flushData();
    }

    private void flushData() 
    {
        List<ConfigTree> trees = GamePropertyPool.inst.beanData.allConfigTreeList;

        // Walks the larger of the two counts. With 5 trees and 7 items, items 5 and 6 are hidden;
        // with 5 trees and 3 items, two items are created.
        int maxCount = Mathf.Max(trees.Count, _items.Count);

        for (int i = 0; i < maxCount; ++i)
        {
            if (i >= _items.Count)
            {
                ComFarmItem item = ViewMgr.addComponentToContainer<ComFarmItem>(mEntryContainer);
                _items.Add(item);
            }

            if (i < trees.Count)
            {
                _items[i].gameObject.SetActive(true);

                _items[i].setItem(trees[i]);
            }
            else
                _items[i].gameObject.SetActive(false);
        }
    }

    void Update()
    {
        
    }

    void OnGUI()
    {
    }

    protected void OnDestroy()
    {
    }
}

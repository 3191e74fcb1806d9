using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// Mission list for one map, opened from the world map: it shows the map's missions in a scroll
/// view, lets the player pick a difficulty, and opens a detail panel for the selected mission.
/// </summary>
public class UINormalMissionList : BaseUINormalMissionListView
{
    /// <summary>
    /// Created lazily by openInfo under the left container and then reused; whether it is active
    /// decides if back or mask clicks close just the panel or the whole list.
    /// </summary>
    private ComWorldMapInfoPanel _info;
    private ComMonsterTopBar _topbar;
    /// <summary>
    /// Set by openInfo, cleared by releaseSelectedMission and exposed through selectedMission; each
    /// change is followed by RefreshCells so the entries are redrawn.
    /// </summary>
    private ConfigMission _selectedMission;
    /// <summary>
    /// Built by setChapter, which must run before OnStarted because the scroll delegate and
    /// setIndex both read this list.
    /// </summary>
    private List<ConfigMission> _missions;
    private ConfigMap _configMap;

    private List<GameObject> _enrtyList = new List<GameObject>();

#region implement AnimationView
    /// <summary>
    /// The left container slides in from 1300 units left after a 0.1s delay and the right one from
    /// 1000 units right after 0.2s; both tweens last 0.3s, so they end at 0.4s and 0.5s, matching
    /// the 0.5s callback delay.
    /// </summary>
    override protected void OnAppearEffect(System.Action effectEndCallBack)
    {
       _topbar.show(0.3f);
        Vector3 pos = mLeftContainer.transform.localPosition;
        // The container's resting position is captured first and then it is moved off screen, so
        // the tween's target is where it started.
        mLeftContainer.transform.localPosition = new Vector3(pos.x - 1300f, pos.y, pos.z);
        Tweener ttt = mLeftContainer.transform.DOLocalMoveX(pos.x, 0.3f).SetDelay(0.1f);

        Vector3 posRight = mRightContainer.transform.localPosition;
        mRightContainer.transform.localPosition = new Vector3(posRight.x + 1000f,posRight.y,posRight.z);
        Tweener Lttt = mRightContainer.transform.DOLocalMoveX(posRight.x, 0.3f).SetDelay(0.2f);


        if (effectEndCallBack != null)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);

    }

    override protected void OnDisappearEffect(System.Action effectEndCallBack)
    {
        // The top bar is hidden only after 0.5s, once both slide-outs have finished (right at
        // 0.4s, left at 0.5s).
        RpcProxyDelegator.getInst().delayCall(0.5f, 
            () => { _topbar.hide(0.3f); }
            );
        Vector3 pos = mLeftContainer.transform.localPosition;
        Tweener ttt = mLeftContainer.transform.DOLocalMoveX(pos.x - 1300f, 0.3f).SetDelay(0.2f);

        Vector3 posRight = mRightContainer.transform.localPosition;
        Tweener Lttt = mRightContainer.transform.DOLocalMoveX(posRight.x + 1000f, 0.3f).SetDelay(0.1f);


        if (effectEndCallBack != null)
            RpcProxyDelegator.getInst().delayCall(0.5f, effectEndCallBack);
    }
#endregion

    override protected void OnCreated()
    {
        base.OnCreated();
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(this.transform);
        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(mMaskBg.gameObject).onClick = OnButtonClick;
        
    }

    override protected void OnOpened()
    {
        base.OnOpened();
    }

    /// <summary>
    /// The back button and the mask behave the same way: an open info panel is closed first,
    /// otherwise the list closes and the world map is told through onListClose.
    /// </summary>
    override protected void OnButtonClick(GameObject go)
    {
        if (go == _topbar.backBtn.gameObject)
        {
            if (_info != null && _info.gameObject.activeSelf)
            {
                releaseSelectedMission();
            }
            else
            {
                ViewMgr.Close<UINormalMissionList>();
                ViewMgr.Get<UINormalWorldMap>().onListClose();
            }
            return;
        }
        if (go == mCloseBtn.gameObject)
        {
            ViewMgr.Close<UINormalMissionList>();
            ViewMgr.Get<UINormalWorldMap>().onListClose();
        }
        else if (go == mMaskBg.gameObject)
        {
            if (_info != null && _info.gameObject.activeSelf)
            {
                releaseSelectedMission();
            }
            else
            {
                ViewMgr.Close<UINormalMissionList>();
                ViewMgr.Get<UINormalWorldMap>().onListClose();
            }
            return;
        }
        
    }

    override protected void OnStarted()
    {
        // The delegate holds the _missions list, so later RefreshCells calls redraw from it.
        mScrollView.scrollDelegate = new ModelListScrollDelegate<ConfigMission, ComWorldMapMissionEntry>(_missions, 145f,this);
        mScrollView.RefreshCells();
        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_WORLDMAP_MISSION_TITLE");

        List<PopupListData> list = new List<PopupListData>();

        var optItem0 = new PopupListData();
        optItem0.index = 0;
        optItem0.label = LangManager.inst.getText("WORLD_MAP_DIFFICULTY_EASY");
        optItem0.data = 0;
        list.Add(optItem0);

        var optItem1 = new PopupListData();
        optItem1.index = 1;
        optItem1.label = LangManager.inst.getText("WORLD_MAP_DIFFICULTY_NORMAL");
        optItem1.data = 1;
        list.Add(optItem1);

        var optItem2 = new PopupListData();
        optItem2.index = 2;
        optItem2.label = LangManager.inst.getText("WORLD_MAP_DIFFICULTY_HARD");
        optItem2.data = 2;
        list.Add(optItem2);

        // The stored difficulty is 1-based while the popup indices start at 0, so a stored 2
        // selects index 1 (normal); onDifficultChange adds 1 back.
        int difficult = GameBattleStatus.getCampaignDifficult();
        mComPopupList.GetComponent<ComPopupList>().setData(list, onDifficultChange, difficult - 1);
        setIndex();
        
    }

    private void onDifficultChange(PopupListData data)
    {
        GameBattleStatus.setCampaignDifficult(data.index + 1);
        mScrollView.RefreshCells();
        ViewMgr.Get<UINormalWorldMap>().updateDifficulty();
        // After the refresh, each entry that currently has a live component gets the change;
        // ComponentForIndex gives null for the others, which are skipped.
        for (int i = 0; i < _missions.Count; i++)
        {
            var item = mScrollView.ComponentForIndex<ComWorldMapMissionEntry>(i);
            if (item != null)
            {
                item.updateDifficultChange();
            }
        }
    }

    /// <summary>
    /// Scrolls to the first mission whose state is 1, stopping one row above it so the previous
    /// mission stays visible; for example a match at index 4 scrolls to 3, and a match at 0 or 1
    /// leaves the view at the top.
    /// </summary>
    private void setIndex()
    {
        for (int i = 0; i < _missions.Count; i++)
        {
            if (GameUser.inst.modelCampaign.getMissionState(_configMap.id, _missions[i].id, GameBattleStatus.getCampaignDifficult()) == 1)
            {
                if(i > 1)
                    mScrollView.SetPositionToIndex(i-1);
                break;
            }
        }
    }

    public void setChapter(ConfigMap cp)
    {
        _configMap = cp;

        // A new list is made on each call and filled in the map's own mission order.
        _missions = new List<ConfigMission>();

        mTitleTxt.text = LangManager.inst.getText("MAP_NAME_" + cp.id);

        for (int i = 0; i < _configMap.missions.Count; i++)
        {
            var config = _configMap.missions[i];
            bool locked = GameUser.inst.modelCampaign.getMissionState(config.mapID,config.id,GameBattleStatus.getCampaignDifficult()) == -1;
            _missions.Add(_configMap.missions[i]);
        }
    }

    public void openInfo(ConfigMission bm)
    {
        // The panel is created only once; later calls reuse it and replace its content.
        if (_info == null)
        {
            _info = ViewMgr.addComponentToContainer<ComWorldMapInfoPanel>(mLeftContainer);
        }
        _selectedMission = bm;
        _info.gameObject.SetActive(true);
        _info.setContent(bm);
        mScrollView.RefreshCells();
        
    }

    public void releaseSelectedMission()
    {
        // The selection is cleared before the refresh so the redrawn entries see no selected
        // mission.
        _selectedMission = null;
        if (_info != null)
        {
            _info.closePanel();
        }
        mScrollView.RefreshCells();
    }

    public ConfigMission selectedMission
    {
        get
        {
            return _selectedMission;
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Destroys the lazily created info panel with this view; if openInfo never ran there is
    /// nothing to destroy.
    /// </summary>
    protected void OnDestroy()
    {
        if (_info != null)
            GameObject.Destroy(_info.gameObject);
    }

}

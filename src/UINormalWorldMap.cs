/*
 * Drives the campaign world map. It binds up to CHAPTER_COUNT chapter buttons, which already exist
 * under Container as chapter1, chapter2 and so on, to ConfigMap entries, and manages easy, normal
 * and hard difficulty buttons. Difficulty is read and stored through GameBattleStatus.
 * updateDifficulty restyles those buttons and calls updateGray, which locks chapters whose first
 * mission is locked at that difficulty. Clicking an open chapter hides the top bar and opens
 * UINormalMissionList for it, disabling that chapter's button until onListClose. pause and resume
 * hide and show the whole map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UINormalWorldMap : BaseUINormalWorldMapView
{
    /// <summary>
    /// Number of chapter objects under Container; maps beyond this count get no button.
    /// </summary>
    private const int CHAPTER_COUNT = 11;

    private GameObject _currentChapter;

    private ComMonsterTopBar _topbar;

    private List<GameObject> _list;

    public UINormalWorldMap()
    {
    }

    protected override void OnCreated()
    {
        this._list = new List<GameObject>();
        base.OnCreated();
        List<ConfigMap> configMapList = GamePropertyPool.inst.beanData.configMapList;
        // Loops over the larger of the two counts. With 8 maps, chapters 9 to 11 are hidden; with
        // 14 maps, maps 12 to 14 are skipped.
        int count = Mathf.Max(configMapList.Count, CHAPTER_COUNT);
        for (int i = 0; i < count; i++)
        {
            if (i < configMapList.Count)
            {
                if (i < CHAPTER_COUNT)
                {
                    ConfigMap configMap = configMapList[i];
                    Transform chapterTransform = base.gameObject.transform.Find("Container").Find("chapter" + (i + 1));
                    GameObject chapter = chapterTransform.gameObject;
                    chapter.GetComponent<GameButton>().data = configMap;
                    chapter.GetComponentInChildren<Text>().text = LangManager.inst.getText("MAP_NAME_" + configMap.id, new object[0]);
                    this._list.Add(chapter);
                    // On returning from a PVE battle on this map, restores its battle status.
                    // Then, 0.01 s later, it hides the map and opens the pre-battle popup. The
                    // chapter is remembered as current.
                    if (GameData.getInst().enterMode == GameData.ENTER_BATTLE_MODE.PVE && configMap.id == GameData.getInst().battleID)
                    {
                        GameData.getInst().createBattleStatus(-1);
                        GameData.getInst().battleStatus.setBattle(configMap.id, GameData.getInst().levelID);
                        GameData.getInst().resetEnterMode();
                        RpcProxyDelegator.getInst().delayCall(0.01f, delegate
                        {
                            this.pause();
                            ViewMgr.Open<UIPopupPreBattle>(null, true);
                        });
                        this._currentChapter = chapter;
                    }
                }
            }
            else
            {
                base.gameObject.transform.Find("Container").Find("chapter" + (i + 1)).gameObject.SetActive(false);
            }
        }
    }

    public void updateGray()
    {
        for (int i = 0; i < this._list.Count; i++)
        {
            ConfigMap configMap = this._list[i].GetComponent<GameButton>().data as ConfigMap;
            if (configMap == null)
            {
                continue;
            }
            // A mission state of -1 means locked; the first mission of each map at the current
            // difficulty decides.
            bool locked = GameUser.inst.modelCampaign.getMissionState(configMap.id, configMap.missions[0].id, GameBattleStatus.getCampaignDifficult()) == -1;
            // The lock icon also gates clicks, because OnButtonClick ignores chapters whose
            // lockIcon is active.
            if (locked)
            {
                this._list[i].GetComponent<Image>().color = Color.gray;
                this._list[i].GetComponent<ComFloatEffect>().stop();
                this._list[i].transform.FindChild("lockIcon").gameObject.SetActive(true);
            }
            else
            {
                this._list[i].GetComponent<Image>().color = Color.white;
                this._list[i].GetComponent<ComFloatEffect>().play();
                this._list[i].transform.FindChild("lockIcon").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Normal and hard (2 and 3) count as unlocked when the first map's first mission is not -1 at
    /// that difficulty. Easy is always treated as available.
    /// </summary>
    public void updateDifficulty()
    {
        ConfigMap configMap = GamePropertyPool.inst.beanData.configMapList[0];
        bool normalUnlocked = GameUser.inst.modelCampaign.getMissionState(configMap.id, configMap.missions[0].id, 2) != -1;
        bool hardUnlocked = GameUser.inst.modelCampaign.getMissionState(configMap.id, configMap.missions[0].id, 3) != -1;
        SpriteState spriteState = this.mEasyBtn.button.spriteState;
        // The selected difficulty appears as a disabled button with the light sprite, while locked
        // ones get btn_disable. For example, difficulty 2 with hard locked leaves easy enabled,
        // normal disabled and light, and hard disabled with btn_disable.
        spriteState.disabledSprite = AllPrefabs.inst.getAsset<Sprite>("btn_blue_light");
        this.mEasyBtn.button.spriteState = spriteState;
        spriteState = this.mNormalBtn.button.spriteState;
        if (normalUnlocked)
        {
            spriteState.disabledSprite = AllPrefabs.inst.getAsset<Sprite>("btn_blue_light");
        }
        else
        {
            spriteState.disabledSprite = AllPrefabs.inst.getAsset<Sprite>("btn_disable");
        }
        this.mNormalBtn.button.spriteState = spriteState;
        spriteState = this.mHardBtn.button.spriteState;
        if (hardUnlocked)
        {
            spriteState.disabledSprite = AllPrefabs.inst.getAsset<Sprite>("btn_blue_light");
        }
        else
        {
            spriteState.disabledSprite = AllPrefabs.inst.getAsset<Sprite>("btn_disable");
        }
        this.mHardBtn.button.spriteState = spriteState;
        switch (GameBattleStatus.getCampaignDifficult())
        {
            case 1:
                ViewMgr.setButtonEnabled(this.mEasyBtn.button, false);
                ViewMgr.setButtonEnabled(this.mNormalBtn.button, normalUnlocked);
                ViewMgr.setButtonEnabled(this.mHardBtn.button, hardUnlocked);
                break;
            case 2:
                ViewMgr.setButtonEnabled(this.mEasyBtn.button, true);
                ViewMgr.setButtonEnabled(this.mNormalBtn.button, false);
                ViewMgr.setButtonEnabled(this.mHardBtn.button, hardUnlocked);
                break;
            case 3:
                ViewMgr.setButtonEnabled(this.mEasyBtn.button, true);
                ViewMgr.setButtonEnabled(this.mNormalBtn.button, normalUnlocked);
                ViewMgr.setButtonEnabled(this.mHardBtn.button, false);
                break;
        }
        // Chapter locks depend on difficulty, so they are refreshed after every change.
        this.updateGray();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
        ComTutorialName.setName(this.mChapter1.gameObject, "_world_chapter_" + 1, true);
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == this._topbar.backBtn.gameObject)
        {
            Helper.changeScene("gameMainMenu", false, false);
            return;
        }
        if (go == this.mEasyBtn.button.gameObject)
        {
            GameBattleStatus.setCampaignDifficult(1);
            this.updateDifficulty();
            return;
        }
        if (go == this.mNormalBtn.button.gameObject)
        {
            GameBattleStatus.setCampaignDifficult(2);
            this.updateDifficulty();
            return;
        }
        if (go == this.mHardBtn.button.gameObject)
        {
            GameBattleStatus.setCampaignDifficult(3);
            this.updateDifficulty();
            return;
        }
        // Any other object that reaches here is treated as a chapter, so it must have a lockIcon
        // child, a Button and a GameButton holding a ConfigMap.
        if (go.transform.FindChild("lockIcon").gameObject.activeSelf)
        {
            return;
        }
        // A disabled Button marks the chapter whose mission list is already open.
        if (!go.GetComponent<Button>().enabled)
        {
            return;
        }
        this._topbar.hide(0f);
        ConfigMap configMap = go.GetComponent<GameButton>().data as ConfigMap;
        // Closes any list still open before opening one for the new chapter.
        ViewMgr.Close<UINormalMissionList>(null, true);
        UINormalMissionList uINormalMissionList = ViewMgr.Open<UINormalMissionList>(null, true);
        uINormalMissionList.setChapter(configMap);
        if (this._currentChapter != null)
        {
            this._currentChapter.GetComponent<Button>().enabled = true;
        }
        this._currentChapter = go;
        this._currentChapter.GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// Called when the mission list closes. It shows the top bar again, then re-enables and forgets
    /// the current chapter.
    /// </summary>
    public void onListClose()
    {
        this._topbar.show(0f);
        if (this._currentChapter != null)
        {
            this._currentChapter.GetComponent<Button>().enabled = true;
            this._currentChapter = null;
        }
    }

    /// <summary>
    /// Needs _currentChapter to be set, as it is after a chapter click or a PVE return in
    /// OnCreated; resume(true) relies on this.
    /// </summary>
    public void reopenMissionList()
    {
        this._topbar.hide(0f);
        ConfigMap configMap = this._currentChapter.GetComponent<GameButton>().data as ConfigMap;
        UINormalMissionList uINormalMissionList = ViewMgr.Open<UINormalMissionList>(null, true);
        uINormalMissionList.setChapter(configMap);
    }

    public void pause()
    {
        // Deactivates the map 0.3 s later rather than at once.
        RpcProxyDelegator.getInst().delayCall(0.3f, delegate
        {
            this.gameObject.SetActive(false);
        });
    }

    public void resume(bool openList = false)
    {
        this.gameObject.SetActive(true);
        if (openList)
        {
            this.reopenMissionList();
        }
    }

    protected override void OnStarted()
    {
        // The top bar is created here rather than in OnCreated, so the back-button branch and
        // onListClose need OnStarted to have run.
        this._topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(base.transform, null);
        EventTriggerListener.Get(this._topbar.backBtn.gameObject).onClick = new EventTriggerListenerCore<GameObject>.VoidDelegate(this.OnButtonClick);
        this._topbar.show(0.3f);
        this._topbar.titleTxt.text = LangManager.inst.getText("NORMAL_WORLD_MAP_TITLE", new object[0]);
        ViewMgr.setButtonLabel(this.mEasyBtn.button, LangManager.inst.getText("NORMAL_WORLD_MAP_DIFFICULTY_EASY", new object[0]));
        ViewMgr.setButtonLabel(this.mNormalBtn.button, LangManager.inst.getText("NORMAL_WORLD_MAP_DIFFICULTY_NORMAL", new object[0]));
        ViewMgr.setButtonLabel(this.mHardBtn.button, LangManager.inst.getText("NORMAL_WORLD_MAP_DIFFICULTY_HARD", new object[0]));
        this.updateDifficulty();
    }

    private void Update()
    {
    }
}

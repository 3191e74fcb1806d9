/*
 * Runs the hub with four map buttons: PvP, tower, dungeon, and a fourth button that is disabled.
 * On open, each map is labelled by its unlock state. If an enter mode is stored in GameData, that
 * mode's view opens after 0.1 seconds. Every route into a mode view goes through pause, which
 * hides the top bar, clears the enter mode and deactivates this object 0.3 seconds later. The mode
 * views call resume when they close. The back button changes to the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using ProtoBuf;

public class UINormalInstanceMap : BaseUINormalInstanceMapView
{
    /// <summary>
    /// Number of map slots, named map1 to map4 under Container/layout.
    /// </summary>
    private const int DUNGEON_COUNT = 4;

    private ComMonsterTopBar _topbar;

    public UINormalInstanceMap()
    {

    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        GameEventListener.inst.dispatchEvent(GameEvent.UI_NORMAL_INSTANCE_MAP_OPENED);

        base.OnOpened();

        int maxCount = Mathf.Max(DUNGEON_COUNT, DUNGEON_COUNT);

        for (int i = 0; i < maxCount; ++i)
        {
            if (i < DUNGEON_COUNT)
            {
                //temp solution.
                if (i < 4)
                {
                    // Looks up the slot by its 1-based name. A missing child would throw.
                    Transform go = gameObject.transform.Find("Container/layout").Find("map" + (i + 1)); 
                    GameObject map = go.gameObject;

                    int j = i;
                    switch (j)
                    {
                        case 0:
                            // A locked map keeps its sprite, but its text shows the unlock
                            // requirement. The tower and dungeon texts receive their unlock level
                            // as an argument.
                            if (GameUser.inst.isPvpUnlocked())
                            {
                                map.GetComponentInChildren<Text>().text = LangManager.inst.getText("DUNGEON_NAME_" + i);

                                //a temp solution
                                IconMgr.setIconInImage(map.GetComponent<Image>(), "instance map_01", false, false);
                            }
                            else
                            {
                                map.GetComponentInChildren<Text>().text = LangManager.inst.getText("LEVEL_UNLOCK_PVP");

                                IconMgr.setIconInImage(map.GetComponent<Image>(), "instance map_01", false, false);
                            }
                            break;
                        case 1:
                            if (GameUser.inst.isTowerUnlocked())
                            {
                                map.GetComponentInChildren<Text>().text = LangManager.inst.getText("DUNGEON_NAME_" + i);

                                IconMgr.setIconInImage(map.GetComponent<Image>(), "instance map_02", false, false);
                            }
                            else
                            {
                                map.GetComponentInChildren<Text>().text = LangManager.inst.getText("LEVEL_UNLOCK_TOWER", GameUser.inst.towerUnlockLevel);

                                IconMgr.setIconInImage(map.GetComponent<Image>(), "instance map_02", false, false);
                            }
                            break;
                        case 2:
                            if (GameUser.inst.isDungeonUnlocked())
                            {
                                map.GetComponentInChildren<Text>().text = LangManager.inst.getText("DUNGEON_NAME_" + i);

                                IconMgr.setIconInImage(map.GetComponent<Image>(), "instance map_03", false, false);
                            }
                            else
                            {
                                map.GetComponentInChildren<Text>().text = LangManager.inst.getText("LEVEL_UNLOCK_DUNGEON", GameUser.inst.dungeonUnlockLevel);

                                IconMgr.setIconInImage(map.GetComponent<Image>(), "instance map_03", false, false);
                            }
                            break;
                        case 3:
                            // The fourth map always shows its name and a coming-soon label. Its
                            // button is disabled further down.
                            map.transform.FindChild("Text").GetComponent<Text>().text = LangManager.inst.getText("DUNGEON_NAME_" + i);
                            map.GetComponentInChildren<Text>().text = LangManager.inst.getText("DUNGEON_NAME_" + i);
                            map.transform.FindChild("comingSoonLabel").GetComponent<Text>().text = LangManager.inst.getText("COMINGSOON_LABEL");
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                gameObject.transform.Find("Container/layout").Find("map" + (i+1)).gameObject.SetActive(false);
            }
        }

        GameData.ENTER_BATTLE_MODE mode = GameData.getInst().enterMode;

        // Opening the mode view goes through pause, which clears the enter mode, so a later
        // reopening of this map does not jump into the mode again.
        switch (mode)
        {
            case GameData.ENTER_BATTLE_MODE.PVP:
                RpcProxyDelegator.getInst().delayCall(0.1f, () =>
                    {
                        pause();
                        ViewMgr.Open<UINormalPVP>(null, true);
                    });
                break;
            case GameData.ENTER_BATTLE_MODE.DUNGEON:
                RpcProxyDelegator.getInst().delayCall(0.1f, () =>
                    {
                        pause();
                        ViewMgr.Open<UINormalDungeon>(null, true);
                    });
                break;
            case GameData.ENTER_BATTLE_MODE.TOWER:
                RpcProxyDelegator.getInst().delayCall(0.1f, () =>
                    {
                        pause();
                        ViewMgr.Open<UINormalTower>(null, true);
                    });
                break;
            case GameData.ENTER_BATTLE_MODE.EXPEDITION:
                RpcProxyDelegator.getInst().delayCall(0.1f, () =>
                    {
                        pause();
                        ViewMgr.Open<UINormalExpedition>(null, true);
                    });
                break;
        }

        // Keeps the fourth map from being clicked; its branch in OnButtonClick does nothing.
        ViewMgr.setButtonEnabled(mMap4, false);

        // Tags the first three maps with names the tutorial can find.
        ComTutorialName.setName(mMap1.gameObject, "_ui_c_pvp", true);
        ComTutorialName.setName(mMap2.gameObject, "_ui_c_tower", true);
        ComTutorialName.setName(mMap3.gameObject, "_ui_c_dungeon", true);
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == _topbar.backBtn.gameObject)
        {
            Helper.changeScene("gameMainMenu", false, false);
        }
        else if (go == mMap1.gameObject)
        {
            if (GameUser.inst.isPvpUnlocked())
            {
                // The loading indicator stays up until the leaderboard callback goToPvp hides it
                // and opens PvP.
                ViewMgr.showLoading();
                GameUser.inst.modelLeaderBoard.enterLeaderBoard(goToPvp);
            }
            else
            {
                UIInfoPanel.show(string.Empty, LangManager.inst.getText("LEVEL_UNLOCK_PVP"), LangManager.inst.getText("BTN_OK"));
            }
        }
        else if (go == mMap2.gameObject)
        {
            if (GameUser.inst.isTowerUnlocked())
            {
                pause();
                ViewMgr.Open<UINormalTower>(null, true);
            }
            else
            {
                UIInfoPanel.show(string.Empty, LangManager.inst.getText("LEVEL_UNLOCK_TOWER", GameUser.inst.towerUnlockLevel), LangManager.inst.getText("BTN_OK"));
            }
        }
        else if (go == mMap3.gameObject)
        {
            if (GameUser.inst.isDungeonUnlocked())
            {
                pause();
                ViewMgr.Open<UINormalDungeon>(null, true);
            }
            else
            {
                UIInfoPanel.show(string.Empty, LangManager.inst.getText("LEVEL_UNLOCK_DUNGEON", GameUser.inst.dungeonUnlockLevel), LangManager.inst.getText("BTN_OK"));
            }
        }
        else if (go == mMap4.gameObject)
        {
            return;
        }
    }

    private void goToPvp()
    {
        ViewMgr.hideLoading();
        pause();
        ViewMgr.Open<UINormalPVP>(null, true);
    }

    /// <summary>
    /// Called before a mode view opens. The 0.3 second delay before deactivation matches the top
    /// bar's hide time.
    /// </summary>
    public void pause()
    {
        _topbar.hide(0.3f);
        GameData.getInst().resetEnterMode();
        RpcProxyDelegator.getInst().delayCall(0.3f, () => { gameObject.SetActive(false); });
    }

    /// <summary>
    /// Called by the mode views on close. It reactivates at once and sends the opened event again,
    /// as OnOpened does.
    /// </summary>
    public void resume()
    {
        _topbar.show(0.3f);
        GameEventListener.inst.dispatchEvent(GameEvent.UI_NORMAL_INSTANCE_MAP_OPENED);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Creates the top bar that the back-button check in OnButtonClick and both pause and resume
    /// rely on.
    /// </summary>
    protected override void OnStarted()
    {
        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);

        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;

        _topbar.show(0.3f);

        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_INSTANCE_MAP_TITLE");

        // Hides the energy entry in the top bar on this screen.
        _topbar.setResourceVisibility((int)ResourceType.Energy, false);

        mTitleTxt.text = LangManager.inst.getText("NORMAL_INSTANCE_MAP_TITLE");
    }

    void Update()
    {
    }
}

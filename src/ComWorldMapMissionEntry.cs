/*
 * A reusable scroll-list cell for one campaign mission. populateComponent binds a ConfigMission
 * and sets a dim mask according to the mission list's current selection. setMission fills the
 * labels, the lock and star state for the current difficulty, the energy cost and the last wave's
 * enemy cards. Clicks either start the pre-battle flow when the player can pay the costs, or
 * toggle the info panel through UINormalMissionList.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using PB;

using Trigger = UnityEngine.EventSystems.EventTrigger;

public class ComWorldMapMissionEntry : ComponentBase, ScrollModel<ConfigMission> {

    const string FULL_STAR = "star_victory";
    const string EMPTY_STAR = "star_empty_victory";

    public Text chapterNameTxt;
    public GameObject infoBtn;
    public GameObject battleBtn;
    public Image iconLock;
    public Text costEnergyTxt;
    public Image maskImg;
    public Image star1, star2, star3;

    public Transform monsterContainer;

    ConfigMission _mission;
    List < Image > _stars;

    public UnityEngine.Object AttachedData { get; set; }

    void OnCreated() {
    }

	// Use this for initialization
    void Start() {}

	// Update is called once per frame
	void Update () {
	}

    void OnGUI() {
    }

    /// <summary>
    /// Each cell reports a fixed size of 200 to the scroll view.
    /// </summary>
    public float CellSize() {
        return 200;
    }

    #region Populateable
    /// <summary>
    /// The entry is undimmed when no mission list exists, when nothing is selected, or when this
    /// entry is the selected mission. Every other entry is dimmed, so only the selected mission
    /// stands out.
    /// </summary>
    public void populateComponent(ConfigMission targetComponent) {
        setMission(targetComponent);
        if (ViewMgr.Exist<UINormalMissionList>()) {
            if (ViewMgr.Get<UINormalMissionList>().selectedMission == null) {
                dark = false;
            }
            else if (ViewMgr.Get<UINormalMissionList>().selectedMission == _mission) {
                dark = false;
            }
            else {
                dark = true;
            }
			
        }
        else {
            dark = false;
        }
    }
    #endregion

    /// <summary>
    /// Reads state and stars for the current campaign difficulty, so calling it again after a
    /// difficulty change refreshes the entry. The star list is built lazily on the first call.
    /// </summary>
    public void updateDifficultChange() {
        if (_stars == null) {
            _stars = new List<Image>();
            _stars.Add(star1);
            _stars.Add(star2);
            _stars.Add(star3);
        }
        ModelCampaign user = GameUser.inst.modelCampaign;
        int missionState = user.getMissionState(_mission.mapID, _mission.id, GameBattleStatus.getCampaignDifficult());
        // A state of -1 means locked: the battle button is disabled and the lock icon is shown.
        bool isLocked = (missionState == -1) ? true : false;
        ViewMgr.setButtonEnabled(battleBtn.GetComponent<Button>(), !isLocked);
        iconLock.gameObject.SetActive(isLocked);
        // update star
        
        int stars = user.getMissionStar(_mission.mapID, _mission.id, GameBattleStatus.getCampaignDifficult());
        for (int i=0; i<_stars.Count; ++i) {
            // Stars are hidden in states -1 and 1. Otherwise the first `stars` images are full:
            // with 2 stars, star1 and star2 are full and star3 is empty.
            if (missionState == -1 || missionState == 1) {
                _stars[i].gameObject.SetActive(false);
            }
            else {
                _stars[i].gameObject.SetActive(true);
                if (i<stars) {
                    IconMgr.setIconInImage(_stars[i], FULL_STAR);
                }
                else {
                    IconMgr.setIconInImage(_stars[i], EMPTY_STAR);
                }
            }
        }
    }

    public void setMission(ConfigMission mission) {
        this._mission = mission;

        chapterNameTxt.text = LangManager.inst.getText("MISSION_" + this._mission.mapID + "_" + mission.id);


		infoBtn.GetComponentInChildren<Text>().text = LangManager.inst.getText ("WORLD_MAP_MISSION_LIST_DROP_BTN");
        battleBtn.GetComponentInChildren<Text>().text = LangManager.inst.getText("WORLD_MAP_MISSION_LIST_BATTLE_BTN");

        updateDifficultChange();
        // Only the first ENERGY cost is shown. If there is none, the text keeps whatever it held
        // before, which matters because cells are reused.
        foreach (PropertyItemBean cost in mission.costs) {
            if (cost.id == (int)PropertyTemplate.TYPE.ENERGY) {
                costEnergyTxt.text = cost.count.ToString();
                break;
            }
        }

		// Only the last wave's enemies are shown, so configWaveList needs at least one wave.
		PropertyWave lastWave = _mission.configWaveList [_mission.configWaveList.Count - 1];
		int count = lastWave.propertyWaveEnemyList.Count;
		int cc = monsterContainer.childCount;
		// Pools cards in monsterContainer. With 3 enemies and 5 existing children, diff is -2, so
		// nothing is added, children 3 and 4 are hidden, and children 0 to 2 are filled.
		int diff = count - cc;
		for (int i = 0; i < diff; i++) {
			ComMonsterCard monster = ViewMgr.addComponentToContainer<ComMonsterCard> ("ComMonsterEnemy", monsterContainer);
		}
		for (int i=count;i<cc;i++)
		{
			monsterContainer.GetChild (i).gameObject.SetActive (false);
		}
		for(int i=0;i<lastWave.propertyWaveEnemyList.Count;i++)
		{
			// The search includes inactive objects, because a card may have been hidden by an
			// earlier binding. Its parent object is then reactivated.
			ComMonsterCard comMonsterCard = monsterContainer.GetChild (i).GetComponentInChildren<ComMonsterCard> (true);
			comMonsterCard.transform.parent.gameObject.SetActive (true);
			comMonsterCard.setEnemyMonster (lastWave.propertyWaveEnemyList [i],false);
		}


        // Assigning onClick with = replaces the earlier handler, so rebinding a reused cell does
        // not stack handlers.
        EventTriggerListener.Get(battleBtn).onClick = this.OnButtonClick;
        EventTriggerListener.Get(infoBtn).onClick = this.OnButtonClick;

        // tutorial
        ComTutorialName.setName(battleBtn, "_mission_battle_" + mission.mapID + "-" + mission.id, true);
    }

    protected void OnButtonClick(GameObject go) {
        if (go == battleBtn) {
            // Only when the player can pay the mission costs: a fresh battle status is created,
            // the battle is set, the world map is paused, and then the pre-battle popup opens.
            // Otherwise a dialog offers the shop.
            if (GameUser.inst.property.isEnough(_mission.costs)) {
                GameData.getInst().createBattleStatus(-1);
                GameData.getInst().battleStatus.setBattle(this._mission.mapID, _mission.id);
                ViewMgr.Get<UINormalWorldMap>().pause();
                ViewMgr.Open<UIPopupPreBattle>();
            }
            else {
				UIInfoPanel.show(LangManager.inst.getText("NO_TICKET_TITLE"), LangManager.inst.getText("NO_TICKET_DESC"), LangManager.inst.getText("BTN_GO_TO_SHOP"), gotoShop, false, null, LangManager.inst.getText("BTN_CANCEL"), null);
            }
        }
        else if (go == infoBtn) {
            UINormalMissionList list = ViewMgr.Get<UINormalMissionList>();
            // The info button toggles: a second click on the selected mission releases it instead
            // of reopening it.
            if (list.selectedMission == _mission) {
                list.releaseSelectedMission();
            }
            else {
                list.openInfo(this.mission);
            }
        }

    }

    private void gotoShop() {
        // The default tab is set before the shop is opened.
        UINormalShop.defaultTabIndex = IconMgr.getTabIndex((int)ItemID.ENERGY);
        ViewMgr.Open<UINormalShop>();
    }

    public ConfigMission mission {
	    get {
	        return this._mission;
	    }
	}

    /// <summary>
    /// Dimness is not stored separately; it is the active state of the mask image.
    /// </summary>
    public bool dark {
	    get {
	        return this.maskImg.gameObject.activeSelf;
	    }
	    set {
            this.maskImg.gameObject.SetActive(value);
	    }
	}
}

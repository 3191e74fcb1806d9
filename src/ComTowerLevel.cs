/*
 * Panel for one tower floor showing its level, first-wave enemies, first-clear and repeat rewards,
 * the shared cost, and battle and farm buttons. setConfig fills everything from the floor config
 * and the tower model, and enables each button according to the model. setConfig must run before a
 * click, since clicks read the stored config. A click creates a normal-tower battle status, sets
 * the tower id and level, and opens the pre-battle popup.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using System.Collections.Generic;

public class ComTowerLevel : ComponentBase
{
	
	public Text levelTxt;

    public Transform monsterContainer;

    public Text enemyLabel;

    public Button battleBtn;

    public Text battleRewardLabel;

    public Text battleRewardNum;

    public Image battleRewardIcon;

    public Text battleLabelTxt;

    public Text battleNumTxt;

    public Image battleCostIcon;


    public Button farmBtn;

    public Text farmRewardLabel;

    public Text farmRewardNum;

    public Image farmRewardIcon;

    public Text farmLabelTxt;

    public Text farmNumTxt;

    public Image farmCostIcon;

    private ConfigTowerLevel _config;

    // Use this for initialization
    void Start () {
        EventTriggerListener.Get(battleBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(farmBtn.gameObject).onClick = OnButtonClick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setConfig(ConfigTowerLevel config)
    {
        this._config = config;

        levelTxt.text = LangManager.inst.getText("UI_NORMAL_TOWER_LEVEL", _config.level);
        enemyLabel.text = LangManager.inst.getText("UI_NORMAL_TOWER_ENEMY_LABEL");

        var model = GameUser.inst.modelTower;

        // Shows only the first wave from getConfigWaveList(false), and each reward list shows only
        // its first entry, so configs need at least one of each.
        var monsters = this._config.getConfigWaveList(false)[0].propertyWaveEnemyList;


        IconMgr.setIconInImage(battleRewardIcon, this._config.firstReward[0].id, false, true);
        IconMgr.setIconInImage(farmRewardIcon, this._config.repeatReward[0].id, false, true);

        battleRewardLabel.text = LangManager.inst.getText("UI_NORMAL_TOWER_BATTLE_REWARD_LABEL");
        farmRewardLabel.text = LangManager.inst.getText("UI_NORMAL_TOWER_FARM_REWARD_LABEL");

        battleRewardNum.text = _config.firstReward[0].count.ToString();
        farmRewardNum.text = _config.repeatReward[0].count.ToString();

        battleLabelTxt.text = LangManager.inst.getText("UI_NORMAL_TOWER_BATTLE_BTN_LABEL");
        farmLabelTxt.text = LangManager.inst.getText("UI_NORMAL_TOWER_FARM_BTN_LABEL");

        // The two buttons are enabled independently: first clear and repeat farming each ask the
        // model.
        ViewMgr.setButtonEnabled(battleBtn, model.canFightFirstTime(_config.level));
        ViewMgr.setButtonEnabled(farmBtn, model.canFightRepeat(_config.level));

        // Battle and farm display the same cost icon and amount.
        IconMgr.setIconInImage(battleCostIcon, _config.cost.id, false, true);
        IconMgr.setIconInImage(farmCostIcon, _config.cost.id, false, true);

        battleNumTxt.text = _config.cost.count.ToString();
        farmNumTxt.text = _config.cost.count.ToString();

        setMonsters(monsters);
    }

    private void setMonsters(List<PropertyWaveEnemy> wave)
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same during the
        // loop and indexing by i reaches every old card.
        for (int i = 0; i < monsterContainer.childCount; i++)
        {
            Destroy(monsterContainer.GetChild(i).gameObject);
        }

        for (int i = 0; i < wave.Count; i++)
        {
            var card = ViewMgr.addComponentToContainer<ComMonsterCard>(monsterContainer, "ComMonsterEnemy");
            card.setEnemyMonster(wave[i], false);
        }
    }

    void OnGUI()
    {
        
    }

    protected void OnButtonClick(GameObject go)
    {
        if (go == farmBtn.gameObject)
        {
            // Farm and battle differ only in the isfarm flag passed to setTower.
            GameData.getInst().createBattleStatus((int)BattleType.NORMAL_TOWER_ATTACK);

            var model = GameUser.inst.modelTower;

            GameData.getInst().battleStatus.setTower(model.id, _config.level, isfarm: true);

            ViewMgr.Open<UIPopupPreBattle>();

        }
        else if (go == battleBtn.gameObject)
        {
            GameData.getInst().createBattleStatus((int)BattleType.NORMAL_TOWER_ATTACK);

            var model = GameUser.inst.modelTower;

            GameData.getInst().battleStatus.setTower(model.id, _config.level);

            ViewMgr.Open<UIPopupPreBattle>();
        }
        
    }
}

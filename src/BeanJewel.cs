/*
 * Models one owned jewel: its type config, its power, the monster slot that holds it and its
 * combined stat boost. init loads the ConfigJewel for typeId from the global pool and rebuilds
 * totalEffect, and calcAttribute runs again whenever the power level changes. Eating another
 * inventory jewel adds XP to power locally, removes the food jewel, sends an RPC and notifies the
 * UI. Ranking up sends an RPC first and re-inits the jewel from the type the server returns.
 */
using System;

public class BeanJewel
{
    public const int MAX_POWER = 500;   //power range: 0 ~ 500
    public const int POWR_STEP = 100;   //power range divided into 5 levels
    public const int MAX_STAR = 6; //max star of jewel
    /// <summary>
    /// Shared by all jewels, this holds the highest id seen or issued, so new local ids never reuse
    /// a loaded one.
    /// </summary>
    private static int _uniqueId;

    public int monsterId { get; private set; }  //the monster of this jewel belongs to, 0 if not 
    public int id { get; private set; }
    public int slotId { get; private set; } //the slotId of the monster, only valid if monsterId is valid
    public int star { get { return configJewel.star; } }
    public int type { get { return configJewel.type; } }
    public int typeId { get; private set; }
    public int power { get; private set; }
    /// <summary>
    /// This uses integer division, so power 250 gives level 2 and power 500 gives level 5.
    /// </summary>
    public int powerLevel { get { return power / POWR_STEP; } }
    public ConfigJewel configJewel { get; private set; }
    public ConfigBoost totalEffect { get; private set; }

    public static int getNextJewelId() {
        return ++_uniqueId;
    }

    public void init(int id, int typeId, int power) {
        this.id = id;
        // Loading a jewel with id 42 raises the counter to 42, so getNextJewelId returns 43 next.
        if (_uniqueId < id) {
            _uniqueId = id;
        }
        this.power = power;
        this.typeId = typeId;
        configJewel = GamePropertyPool.inst.beanData.configJewelMap[typeId];
        calcAttribute();
    }

    void calcAttribute() {
        totalEffect = new ConfigBoost();
        totalEffect.add(configJewel.boostData);
        // Level 0 keeps the base boost, and from level 1 each stat is scaled. For example, an
        // attack rate of 0.1 turns an attackK of 20 into 22.
        if (powerLevel > 0) {//special treat for power level up
            var rateData = GamePropertyPool.inst.beanData.getRateForJewelPower(powerLevel);
            totalEffect.attackK *= (1 + rateData.atk);
            totalEffect.hpK *= (1 + rateData.hp);
            totalEffect.criticalChanceK *= (1 + rateData.critchance);
            totalEffect.criticalDamageK *= (1 + rateData.critDmg);
            totalEffect.defenseK *= (1 + rateData.def);
        }
    }

    public void setMonster(int monsterId, int slotId) {
        this.monsterId = monsterId;
        this.slotId = slotId;
    }

    //-------------------OP------------------

    /// <summary>
    /// power range: 0 ~ 500, where 100-200 is also a level, 300-400 is also a level
    /// </summary>
    public bool isMaxPowerLevel() {
        return power >= MAX_POWER;
    }

    public bool canEatToPowerUp() {
        return !isMaxPowerLevel();
    }

    public void eatToPowerUp(int foodId) {
        if (canEatToPowerUp()) {
            var food = GameUser.inst.modelMonster.getInventoryJewel(foodId);
            if (food == null) {
                return;
            }
            // The level before XP is added is compared afterwards to decide whether stats and
            // quests need updating.
            var oldLevel = powerLevel;
            var dXp = GamePropertyPool.inst.beanData.configJewelEatXP.getXP(star, food.star);
            power += dXp;
            // Power is clamped at MAX_POWER. Power 450 plus 80 XP stores 500, so the level goes
            // from 4 to 5 and the quest model is told of one level gained.
            power = UnityEngine.Mathf.Min(power, MAX_POWER);
            GameUser.inst.modelMonster.removeInventoryJewel(foodId);
            //send rpc
            RpcCommandEatJewelToPowerUp rpc = new RpcCommandEatJewelToPowerUp(id, foodId);
            rpc.execute();
            //notify ui
            GameEventListener.inst.dispatchEvent(106, null);
            //calc power level up
            if (oldLevel != powerLevel) {
                calcAttribute();
                var pwrInc = powerLevel - oldLevel;
                GameUser.inst.modelQuest.onPowerUpJewel(pwrInc);
            }
        }
    }

    //-------------------STAR LEVEL UP---------------------

    public bool isMaxStar() {
        return star >= MAX_STAR;
    }

    public bool canLevelUpStar() {
        return !isMaxStar() && isMaxPowerLevel();
    }

	//star level up is not same as eat, imediate rpc update
	public void LevelUpStar(Action onSuccess) {
        if (!isMaxStar()) {
			// Power is cleared at once, but the jewel's type and stats change only when the RPC
			// callback re-inits it with rsp.newType.
			power = 0;
			Action<RpcSuccessParam> callBack = (RpcSuccessParam response) => {
				var rsp = response.getBean<VALRARIX.ResponseRankUpJewel>();
				init((int)id, (int)rsp.newType, 0);
				onSuccess();
			};
			RpcCommandJewelRankUp rpc = new RpcCommandJewelRankUp(id, typeId, callBack);
			rpc.execute();
			//notify ui
			GameEventListener.inst.dispatchEvent(107, null);
            GameUser.inst.modelQuest.onRankUpJewel();
        }
	}

    //----------------------animation-------------

    public string iconName {
        get {
            return configJewel.iconName;
        }
    }
}

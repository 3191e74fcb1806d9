/*
 * Starts each battle kind by sending its RPC command and moving to the gameRunning scene. For PVE
 * and dungeon battles the scene change follows execute directly, not the reply. For PVP,
 * expedition and tower battles it happens in the success callback, which also feeds the server's
 * rewards into battleStatus.addRandomReward; the battle kind is reported to the quest model with
 * codes 1 to 5. endDungeonBattle sends the result and applies rewards and the dungeon win before
 * calling its optional callback.
 */
using VALRARIX;
using UnityEngine;
using System.Collections.Generic;
using System;

public class BattleHelper {

    public static void startPVEBattle(int mapId, int missionId, int difficult)
    {
        RpcCommandStartBattle command = new RpcCommandStartBattle(mapId, missionId, difficult, onPVEBattleStarted);
        command.execute();

        Helper.changeScene("gameRunning", true, true);
    }

    /// <summary>
    /// Runs when the server replies, which can be after the scene change that startPVEBattle has
    /// already begun.
    /// </summary>
    static void onPVEBattleStarted(RpcSuccessParam response)
    {
        Helper.waitForTrigger = false;
        GameUser.inst.modelQuest.onStartBattle(1);
        ResponseReward reward = response.getBean<ResponseReward>();

        ModelTutorial mt = GameUser.inst.modelTutorial;

        // While the tutorial is on and step 6 is not done, the first static monster reward of type
        // 3041 is moved to the front of the first reward group. Removing it from the static list
        // keeps it from being inserted twice, and break stops after the first match; at least one
        // reward group must exist.
        if (mt.isOn && !mt.isStepDone(6))//关卡3教学
        {
            List<BeanMonsterReward> monsterRewardLst = GameUser.modelStaticField._monsterList;
            for (int i = 0; i < monsterRewardLst.Count; i ++)
            {
                if (monsterRewardLst[i].typeId == 3041)
                {
                    reward.rewards[0].monsterReward.Insert(0, monsterRewardLst[i]);
                    monsterRewardLst.RemoveAt(i);
                    break;
                }
            }
        }

        // Each reward group is added on its own, in the order the server sent them.
        for (int i = 0; i < reward.rewards.Count; i++)
        {
            GameData.getInst().battleStatus.addRandomReward(reward.rewards[i].rewards, reward.rewards[i].monsterReward, reward.rewards[i].jewelRewards);
        }
    }

    public static void startPVPBattle()
    {
        // The loading view stays up until onGetPVPOpponent hides it.
        ViewMgr.showLoading();
        RpcCommandStartPVPBattle command = new RpcCommandStartPVPBattle(onGetPVPOpponent);
        command.execute();
    }

    static void onGetPVPOpponent(RpcSuccessParam response) 
    {
        ViewMgr.hideLoading();
        VALRARIX.ResponseNewStartPvpBattle bean = response.getBean<VALRARIX.ResponseNewStartPvpBattle>();

        // The opponent data is stored before the switch popup opens, so the next scene can read
        // it.
        GameData.getInst().battleStatus.setPVP(bean);

        ViewMgr.Close<UIPopupPreBattle>(null, true);
        ViewMgr.Open<UIPopupPVPSwitchBattle>(null, true);
        // The scene changes only after a delay of 4 through RpcProxyDelegator, with the switch
        // popup shown meanwhile; GlobalErrorHandler clears delayed calls when it shows an error.
        RpcProxyDelegator.getInst().delayCall(4, () =>
        {
            GameUser.inst.modelQuest.onStartBattle(2);
            Helper.changeScene("gameRunning", true, false);
        });
    }

    public static void startExpeditionBattle(int level)
    {
        RpcCommandStartExpeditionBattle command = new RpcCommandStartExpeditionBattle(level, onExpeditionBattleStarted);
        command.execute();
         ViewMgr.showLoading();
    }

    static void onExpeditionBattleStarted(RpcSuccessParam response)
    {
        ViewMgr.hideLoading();
        ResponseStartBattle bean = response.getBean<ResponseStartBattle>();

        GameData.getInst().battleStatus.addRandomReward(bean.rewards, bean.monsterReward, bean.jewelRewards);
        GameUser.inst.modelQuest.onStartBattle(4);
        Helper.changeScene("gameRunning", true, false);


    }

    public static void startDungeonBattle(int id, int level)
    {
        // No callback is passed, so the reply is not read here and the scene changes at once.
        RpcCommandStartDungeonBattle command = new RpcCommandStartDungeonBattle(id, level);
        command.execute();
        GameUser.inst.modelQuest.onStartBattle(3);
        Helper.changeScene("gameRunning", true, false);

    }

    public static void endDungeonBattle(List<BeanDeadEnemy> deadEnemies, Action onSuccess)
    {
        GameBattleStatus s = GameData.getInst().battleStatus;
        // The outcome, dungeon id and level are read before the request, so the callback uses the
        // values of this call.
        bool isWin = s.isBattleWin;
        int id = s.dungeonBean.dungeonId;
        int level = s.dungeonBean.level;
        Action<RpcSuccessParam> successHandle = (response) =>
        {
            ResponseStartBattle bean = response.getBean<ResponseStartBattle>();
            GameData.getInst().battleStatus.addRandomReward(bean.rewards, bean.monsterReward, bean.jewelRewards);

            // The dungeon win is recorded only after the server has accepted the result.
            if (isWin)
            {
                GameUser.inst.modelDungeon.getBeanDungeon(id).onWin(level);
            }

            if (onSuccess != null)
            {
                onSuccess();
            }
        };
        RpcCommandEndDengeonBattle command = new RpcCommandEndDengeonBattle(id, level, isWin, s.reviveCount, deadEnemies, successHandle);
        command.execute();
    }

    // TowerBattle
    public static void startTowerBattle(int id, int level, bool isRepeat)
    {
        RpcCommandStartTowerBattle command = new RpcCommandStartTowerBattle(id, level, isRepeat, onTowerBattleStarted);
        command.execute();
        ViewMgr.showLoading();
    }

    static void onTowerBattleStarted(RpcSuccessParam response)
    {
        ViewMgr.hideLoading();
        GameUser.inst.modelQuest.onStartBattle(5);

        ResponseReward bean = response.getBean<ResponseReward>();
        for (int i = 0; i < bean.rewards.Count; i ++)
        {
            GameData.getInst().battleStatus.addRandomReward(bean.rewards[i].rewards, bean.rewards[i].monsterReward, bean.rewards[i].jewelRewards);

        }

        Helper.changeScene("gameRunning", true, false);
    }
}

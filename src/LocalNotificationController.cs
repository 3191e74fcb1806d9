/*
 * Keeps one definition for each of three fixed notification ids and turns the current game state
 * into their delays and texts. ScheduleAllNotifications cancels everything, refreshes the
 * definitions through flushAllNotificationDefinitions, then passes each definition with a
 * non-negative delay to LocalNotificationHelper. A delay of -1 means "do not schedule", and every
 * definition starts with that value.
 */
using System.Collections.Generic;

using UnityEngine;

public class LocalNotificationController
{
    private static LocalNotificationController _instance;
    private const int ENERGY_NOTIFICATION_ID = 1;
    private const int FARM_NOTIFICATION_ID = 2;
    private const int FREE_HERO_NOTIFICATION_ID = 3;

    /// <summary>
    /// Keyed by notification id. The Android helper also iterates these keys when it cancels
    /// notifications.
    /// </summary>
    public Dictionary<int, LocalNotificationDefinition> allNotifications = new Dictionary<int, LocalNotificationDefinition>();

    /// <summary>
    /// Creates the three definitions with delay -1, so nothing is scheduled until a flush sets a
    /// real delay.
    /// </summary>
    public LocalNotificationController() {
        //平衡契约回复 - tag:["Refill_energy"] 
        if (allNotifications.ContainsKey(ENERGY_NOTIFICATION_ID))
        {
            var notificationDefinition = allNotifications[ENERGY_NOTIFICATION_ID];
            notificationDefinition.delay = -1;
        }
        else
        {
            var notificationDefinition = new LocalNotificationDefinition();
            notificationDefinition.id = ENERGY_NOTIFICATION_ID;
            allNotifications[notificationDefinition.id] = notificationDefinition;
            notificationDefinition.delay = -1;
        }

        //私访结束 - tag:["Farm_out"] 
        if (allNotifications.ContainsKey(FARM_NOTIFICATION_ID))
        {
            var notificationDefinition = allNotifications[FARM_NOTIFICATION_ID];
            notificationDefinition.delay = -1;
        }
        else
        {
            var notificationDefinition = new LocalNotificationDefinition();
            notificationDefinition.id = FARM_NOTIFICATION_ID;
            allNotifications[notificationDefinition.id] = notificationDefinition;
            notificationDefinition.delay = -1;
        } 
          
        //免费抽英雄恢复 - tag:["Free_drop"] 
        if (allNotifications.ContainsKey(FREE_HERO_NOTIFICATION_ID))
        {
            var notificationDefinition = allNotifications[FREE_HERO_NOTIFICATION_ID];
            notificationDefinition.delay = -1;
        }
        else
        {
            var notificationDefinition = new LocalNotificationDefinition();
            notificationDefinition.id = FREE_HERO_NOTIFICATION_ID;
            allNotifications[notificationDefinition.id] = notificationDefinition;
            notificationDefinition.delay = -1;
        }
    }
    
    /// <summary>
    /// Lazily created on first access and reused afterwards.
    /// </summary>
    public static LocalNotificationController Instance {
        get {
            if (_instance == null) {
                _instance = new LocalNotificationController();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Returns early when the user property is missing, leaving the previous delays (initially -1)
    /// in place.
    /// </summary>
    public void flushAllNotificationDefinitions() {
        if (GameUser.inst.property == null) {
            return;
        }

        long diffTime = 0;
        string title = string.Empty;
        string body = string.Empty;

        {
            //平衡契约回复 - tag:["Refill_energy"] 
            ModelEnergy modelEnergy = GameUser.inst.property.energy;

            if (modelEnergy.count < modelEnergy.capacity) {
                // Remaining units times the per-unit generation time in ms, converted to seconds.
                // For example capacity 10, count 7 and 600000 ms give 1800 s, which the minimum
                // below raises to 7200.
                diffTime = (modelEnergy.capacity - modelEnergy.count) * modelEnergy.generateMS / 1000;
                title = LangManager.inst.getText("REFILL_ENERGY_TITLE");
                body = LangManager.inst.getText("REFILL_ENERGY_INFO");
                //为了让其他损失平衡的推送与这个推送不容易撞在一起，最短推送时间限定为2小时
                diffTime = (long)Mathf.Max((float)diffTime, 7200);
            } else {
                // With full energy, the "full" reminder is scheduled 10800 s (three hours) ahead.
                diffTime = 3 * 3600;
                title = LangManager.inst.getText("FULL_ENERGY_TITLE");
                body = LangManager.inst.getText("FULL_ENERGY_INFO");
            }

            allNotifications[ENERGY_NOTIFICATION_ID].delay = diffTime;
            allNotifications[ENERGY_NOTIFICATION_ID].title = title;
            allNotifications[ENERGY_NOTIFICATION_ID].body = body;
            allNotifications[ENERGY_NOTIFICATION_ID].badgeNumber = -1;
        }

        {
            //私访结束 - tag:["Farm_out"] 
            ModelFarm modelFarm = GameUser.inst.modelFarm;

            // Only an active appointment with time left gets a delay. Otherwise -1 suppresses it,
            // and any title or body left over from the energy block is unused.
            if (modelFarm.currentAppointment != 0 && modelFarm.getCurrentLeftSec() > 0) {
                diffTime = modelFarm.getCurrentLeftSec();
                title = LangManager.inst.getText("FARM_READY_TITLE");
                body = LangManager.inst.getText("FARM_READY_INFO");
            } else {
                diffTime = -1;
            }

            allNotifications[FARM_NOTIFICATION_ID].delay = diffTime;
            allNotifications[FARM_NOTIFICATION_ID].title = title;
            allNotifications[FARM_NOTIFICATION_ID].body = body;
            allNotifications[FARM_NOTIFICATION_ID].badgeNumber = -1;
        }

        {
            //免费抽英雄恢复 - tag:["Free_drop"] 
            if (GameUser.inst.nextCollectFreeMonsterTime > RpcProxy.inst.getServerTimeMS()) {
                // The server-time gap in ms becomes seconds, for example 90000 ms ahead gives 90.
                diffTime = (GameUser.inst.nextCollectFreeMonsterTime - RpcProxy.inst.getServerTimeMS()) / 1000;
                title = LangManager.inst.getText("FREE_HERO_READY_TITLE");
                body = LangManager.inst.getText("FREE_HERO_READY_INFO");
            } else {
                diffTime = -1;
            }

            allNotifications[FREE_HERO_NOTIFICATION_ID].delay = diffTime;
            allNotifications[FREE_HERO_NOTIFICATION_ID].title = title;
            allNotifications[FREE_HERO_NOTIFICATION_ID].body = body;
            allNotifications[FREE_HERO_NOTIFICATION_ID].badgeNumber = -1;
        }
    }

    public void ScheduleAllNotifications() {
        // Cancelling first removes notifications from an earlier call, so rescheduling does not
        // leave stale copies.
        CancelAllNotifications();

        flushAllNotificationDefinitions();

        foreach (var notification in Instance.allNotifications) {
            if (notification.Value == null) {
                continue;
            }

            // Negative delays are skipped; a delay of exactly 0 is still scheduled.
            if (notification.Value.Delay < 0) {
                continue;
            }

            LocalNotificationHelper.Instance.ScheduleLocalNotification(notification.Value);
        }
    }

    public void CancelAllNotifications() {
        LocalNotificationHelper.Instance.CancelAllNotifications();
    }
}

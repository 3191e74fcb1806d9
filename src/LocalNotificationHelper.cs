/*
 * Base type and factory for platform notification helpers; its methods do nothing, so platforms
 * without a subclass ignore scheduling.
 */
using UnityEngine;

public class LocalNotificationHelper
{
    static LocalNotificationHelper instance = null;

    /// <summary>
    /// Picks the subclass by platform on first access and keeps it for the rest of the run.
    /// </summary>
    public static LocalNotificationHelper Instance {
        get {
            if (instance == null) {
                if (Platform.Android) {
                    instance = new LocalNotificationAndroidHelper();
                } else if(Platform.IOS) {
                    instance = new LocalNotificationIOSHelper();
                } else {
                    instance = new LocalNotificationHelper();
                }
            }
            return instance;
        }
    }

    public LocalNotificationHelper() {
    }

    public virtual void CancelAllNotifications() {
    }

    public virtual void ScheduleLocalNotification(LocalNotificationDefinition localNotificationDefinition) {
    }
}

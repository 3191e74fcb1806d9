/*
 * Platform-specific local notification helpers. The Android one passes controller definitions to
 * Area730's AndroidNotifications; the iOS one overrides nothing, so it keeps the base class
 * behaviour.
 */
using Area730.Notifications;

public class LocalNotificationIOSHelper : LocalNotificationHelper
{
    public LocalNotificationIOSHelper() {
        
    }
}


public class LocalNotificationAndroidHelper : LocalNotificationHelper
{
    public LocalNotificationAndroidHelper() {           

    }

    /// <summary>
    /// After the global clear, it also cancels each id registered in the controller's
    /// allNotifications.
    /// </summary>
    public override void CancelAllNotifications() {
        AndroidNotifications.clearAll();

        foreach (var id in LocalNotificationController.Instance.allNotifications) {
            AndroidNotifications.cancelNotification(id.Key);
        }
    }

    /// <summary>
    /// Builds a one-shot, auto-cancelling notification from the definition.
    /// </summary>
    public override void ScheduleLocalNotification(LocalNotificationDefinition localNotificationDefinition) {
        NotificationBuilder builder = new NotificationBuilder(localNotificationDefinition.id, localNotificationDefinition.title, localNotificationDefinition.body);

        builder.setAlertOnlyOnce(true);
        builder.setRepeating(false);
        builder.setAutoCancel(true);
        builder.setNumber(localNotificationDefinition.badgeNumber);

        builder.setTicker(localNotificationDefinition.ticker);
        // Delay is in seconds and the builder takes milliseconds, so 7200 becomes 7,200,000.
        builder.setDelay((long)(localNotificationDefinition.Delay * 1000));
        builder.setDefaults(-1);

        AndroidNotifications.scheduleNotification(builder.build());
    }
}

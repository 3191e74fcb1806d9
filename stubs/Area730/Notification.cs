// Stand-in for Area730 Notifications' built notification: what NotificationBuilder.build gives
// AndroidNotifications.scheduleNotification.
namespace Area730.Notifications
{
    public class Notification
    {
        public int id;
        public string title;
        public string body;
        public string ticker;
        public long delay;
        public int number;
        public int defaults;
        public bool repeating;
        public bool autoCancel;
        public bool alertOnlyOnce;
    }
}

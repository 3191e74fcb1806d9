// Stand-in for Area730 Notifications' NotificationBuilder: collects the settings into a Notification.
namespace Area730.Notifications
{
    public class NotificationBuilder
    {
        private readonly Notification _n;

        public NotificationBuilder(int id, string title, string body)
        {
            _n = new Notification { id = id, title = title, body = body };
        }

        public NotificationBuilder setAlertOnlyOnce(bool value) { _n.alertOnlyOnce = value; return this; }
        public NotificationBuilder setRepeating(bool value) { _n.repeating = value; return this; }
        public NotificationBuilder setAutoCancel(bool value) { _n.autoCancel = value; return this; }
        public NotificationBuilder setNumber(int value) { _n.number = value; return this; }
        public NotificationBuilder setTicker(string value) { _n.ticker = value; return this; }
        public NotificationBuilder setDelay(long milliseconds) { _n.delay = milliseconds; return this; }
        public NotificationBuilder setDefaults(int value) { _n.defaults = value; return this; }

        public Notification build()
        {
            return _n;
        }
    }
}

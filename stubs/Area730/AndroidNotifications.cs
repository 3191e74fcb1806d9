// Stand-in for Area730 Notifications' AndroidNotifications (Android local notifications): this device
// shows nothing; it records what is scheduled and cancelled (until EngineLoop.Reset).
using System.Collections.Generic;

namespace Area730.Notifications
{
    public static class AndroidNotifications
    {
        public static readonly List<Notification> scheduled = new List<Notification>();
        public static readonly List<int> cancelled = new List<int>();
        public static int clearCount;

        static AndroidNotifications()
        {
            UnityEngine.EngineLoop.Resetting += () => { scheduled.Clear(); cancelled.Clear(); clearCount = 0; };
        }

        public static void scheduleNotification(Notification notification)
        {
            scheduled.Add(notification);
        }

        public static void cancelNotification(int id)
        {
            cancelled.Add(id);
            scheduled.RemoveAll(n => n.id == id);
        }

        public static void clearAll()
        {
            clearCount++;
        }
    }
}

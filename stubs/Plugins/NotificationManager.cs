// Stand-in for the Simple Android Notifications plug-in: the one pending notification is printed
// and kept, not scheduled.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications {
    public class PendingNotification {
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public Color SmallIconColor;
        public NotificationIcon SmallIcon;
    }

    public static class NotificationManager {
        /// <summary>The notification waiting to be shown, or null.</summary>
        public static PendingNotification Pending { get; private set; }

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell) {
            Pending = new PendingNotification { Delay = delay, Title = title, Message = message, SmallIconColor = smallIconColor, SmallIcon = smallIcon };
            Debug.Log("[notification] in " + (int)delay.TotalSeconds + " s: " + title + ": " + message);
        }

        public static void Cancel() {
            Pending = null;
        }
    }
}

using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Schedules local notifications through the Android side of the game, which keeps them across
    /// restarts until they fire or CancelAll clears them.
    /// </summary>
    public static class NotificationManager
    {
        private const string FullClassName = "com.games.notifications.NotificationScheduler";
        private static int lastId;

        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            var notificationParams = new NotificationParams
            {
                Id = ++lastId,
                Delay = delay,
                Title = title,
                Message = message,
                Ticker = message,
                SmallIcon = smallIcon,
                SmallIconColor = smallIconColor,
                LargeIcon = "app_icon"
            };
            new AndroidJavaClass(FullClassName).CallStatic("Schedule", notificationParams.Id, (long)notificationParams.Delay.TotalMilliseconds,
                notificationParams.Title, notificationParams.Message, notificationParams.Ticker, notificationParams.Sound, notificationParams.Vibrate,
                notificationParams.Light, notificationParams.SmallIcon.ToString().ToLower(), ToArgb(notificationParams.SmallIconColor), notificationParams.LargeIcon);
            return notificationParams.Id;
        }

        public static void CancelAll()
        {
            new AndroidJavaClass(FullClassName).CallStatic("CancelAll");
        }

        private static int ToArgb(Color color)
        {
            return (int)(color.a * 255) << 24 | (int)(color.r * 255) << 16 | (int)(color.g * 255) << 8 | (int)(color.b * 255);
        }
    }
}

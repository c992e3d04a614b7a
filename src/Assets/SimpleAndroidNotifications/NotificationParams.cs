using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Settings for one notification. Sound, vibration and light default to on, so a caller must
    /// set them to false to turn them off.
    /// </summary>
    public class NotificationParams
    {
        public int Id;
        public System.TimeSpan Delay;
        public string Title;
        public string Message;

        /// <summary>
        /// The "ticker" is the text that scrolls across the screen when the notification first
        /// appears.
        /// </summary>
        public string Ticker;

        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;

        // Notification options
        public bool Sound = true;   
        public bool Vibrate = true;   
        public bool Light = true;   
    }
}

using System;

namespace Mobile.Domain.PopupNotifications
{
    public static class PopupNotificationConstants
    {
        /// <summary>How long a notification without its own interval stays on screen.</summary>
        public static TimeSpan DefaultDismissInterval { get; private set; } = TimeSpan.FromSeconds(5);

        /// <summary>UI tests read notifications at their own pace, so these stay until closed.</summary>
        public static void RemoveAutoDismissIntervalsForUITests()
        {
            DefaultDismissInterval = TimeSpan.FromDays(1);
        }
    }
}

using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.DeepLinks
{
    /// <summary>Takes the notification an intent was opened from off the status bar, when the intent names it.</summary>
    public static class CloseNotificationService
    {
        public const string NotificationIdKey = "notification_id";

        public static void CloseNotificationIfNeeded(Intent intent)
        {
            var extras = intent?.Extras;
            if (extras == null || !extras.ContainsKey(NotificationIdKey))
            {
                return;
            }

            var notificationManager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            notificationManager?.Cancel(extras.GetInt(NotificationIdKey));
        }
    }
}

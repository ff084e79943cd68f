
/*
 * Read-only content of one notification for IPlatformNotificationService.Show: texts, a group, a
 * default link, an image URL, and sound and vibration flags.
 */
namespace Mobile.Infrastructure.Notifications
{
    public interface IPlatformNotification
    {
        string Title { get; }
        string Subtitle { get; }
        string Body { get; }

        string NotificationGroup { get; }
        string DefaultLink { get; }

        /// <summary>
        /// Each action is a link with its title, and there are slots for only two actions.
        /// </summary>
        string FirstActionLink { get; }
        string FirstActionTitle { get; }

        string SecondActionLink { get; }
        string SecondActionTitle { get; }

        string ImageUrl { get; }

        bool IsSoundRequired { get; }
        bool IsVibrationRequired { get; }
    }
}

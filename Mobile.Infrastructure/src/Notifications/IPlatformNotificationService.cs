/*
 * Displays one IPlatformNotification on the device platform.
 */
namespace Mobile.Infrastructure.Notifications
{
    public interface IPlatformNotificationService
    {
        void Show(IPlatformNotification notification);
    }
}

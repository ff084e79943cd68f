/*
 * Declares a single callback that is handed each received push as an IPush.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    public interface IPushNotificationService
    {
        void OnPushReceived(IPush push);
    }
}

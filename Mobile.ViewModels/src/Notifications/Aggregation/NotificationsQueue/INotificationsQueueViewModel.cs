/*
 * An aggregated notification that works as a queue and exposes its current notification.
 */
namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    public interface INotificationsQueueViewModel : IAggregatedNotificationViewModel
    {
        INotificationThreadSafeWrapperViewModel CurrentNotification { get; }
    }
}

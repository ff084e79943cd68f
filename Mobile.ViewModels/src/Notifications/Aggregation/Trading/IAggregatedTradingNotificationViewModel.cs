/*
 * An aggregated trading notification. It exposes its first item, whether it holds several, and
 * flags and counts for succeeded orders and for errors.
 */
namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public interface IAggregatedTradingNotificationViewModel : IAggregatedNotificationViewModel
    {
        INotificationThreadSafeWrapperViewModel FirstNotification { get; }

        bool HasMultipleNotifications { get; }

        bool HasSucceededOrders { get; }

        int SucceededOrdersCount { get; }

        bool HasErrors { get; }

        int ErrorsCount { get; }
    }
}

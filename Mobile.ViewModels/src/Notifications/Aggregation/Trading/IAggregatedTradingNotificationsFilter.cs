/*
 * Decides whether a popup notification may join a trading aggregate.
 */
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public interface IAggregatedTradingNotificationsFilter
    {
        bool CanAggregate(IPopupNotification notification);
    }
}

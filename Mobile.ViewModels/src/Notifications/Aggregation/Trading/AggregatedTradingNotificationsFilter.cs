/*
 * Decides which popup notifications are grouped into the aggregated trading view. Accepted are
 * trade-command notifications whose command creates, cancels or modifies an order or affects
 * position volume, plus pending-order fill and partial-fill notifications.
 */
using Core.Container.Attributes;
using Core.Mapper.Attributes;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Delete;
using Mobile.Domain.Trading.Modify;
using Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IAggregatedTradingNotificationsFilter))]
    public class AggregatedTradingNotificationsFilter : IAggregatedTradingNotificationsFilter
    {
        public bool CanAggregate(IPopupNotification notification)
        {
            if (notification is ITradeCommandNotification tradeCommandNotification)
            {
                var tradeCommand = tradeCommandNotification.Command;
                // A trade-command notification with any other command returns false here and is
                // never checked against the fill types below.
                return tradeCommand is ICreateOrderCommand ||
                       tradeCommand is ICancelOrderCommand ||
                       tradeCommand is IModifyOrderCommand ||
                       tradeCommand is IAffectingPositionVolumeCommand;
            }

            return notification is IPendingOrderFilledNotification || notification is IPendingOrderPartiallyFilledNotification;
        }
    }
}

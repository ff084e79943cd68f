/*
 * Exposes a notification list response and, through IReadyStatusProviderExtended, whether it is
 * ready.
 */
using Mobile.Domain.Application.Ready;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    public interface IProtoCHNotificationListProvider : IReadyStatusProviderExtended
    {
        IProtoCHNotificationsListRes NotificationList { get; }
    }
}

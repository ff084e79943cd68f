/*
 * A popup notification that carries the trade command it reports on.
 */
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Trading.Commands;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    public interface ITradeCommandNotification : IPopupNotification
    {
        ITradeCommand Command { get; }
    }
}

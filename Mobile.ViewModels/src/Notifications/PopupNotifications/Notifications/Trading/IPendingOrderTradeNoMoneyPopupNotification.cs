/*
 * Extends the popup notification contract with a caption and a description.
 */
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    public interface IPendingOrderTradeNoMoneyPopupNotification : IPopupNotification
    {
        string Caption { get; }
        string Description { get; }
    }
}

/*
 * An Error popup for an order rejected for lack of funds. It pairs a fixed localized caption with
 * a description that carries the order's id.
 */
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Trading.Orders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    /// <summary>
    /// Transient export: one popup per order passed in.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IPendingOrderTradeNoMoneyPopupNotification))]
    public class PendingOrderTradeNoMoneyPopupNotification : SingleStatePopupNotificationBase, IPendingOrderTradeNoMoneyPopupNotification
    {
        private readonly IOrder _order;

        public PendingOrderTradeNoMoneyPopupNotification(IOrder order, IPopupNotificationService popupNotificationService)
            : base(popupNotificationService, PopupNotificationState.Error)
        {
            _order = order;
        }

        public override string Caption
        {
            get { return MobileStrings.OrderRejected; }
        }

        public override string Description
        {
            // The order must also implement IDomainObjectWithId. Otherwise the as-cast yields null
            // and reading Id throws NullReferenceException.
            get { return string.Format(MobileStrings.YourOrderWithID_0_WasRejectedNotEnoughFunds, (_order as IDomainObjectWithId).Id); }
        }
    }
}

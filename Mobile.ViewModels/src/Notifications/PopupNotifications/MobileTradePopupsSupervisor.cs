/*
 * Registers the trade popup supervisor with the container and passes its nine dependencies
 * unchanged to TradePopupsSupervisorBase. The base class does all the work: its constructor
 * subscribes to trading command, pending order and position events, and turns each event into a
 * popup. This type only decides which concrete class the container exports under
 * ITradePopupsSupervisor.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading;
using ITradeCommand = Mobile.Domain.Trading.Commands.ITradeCommand;
using ISingleStatePopupNotificationFactory = Mobile.Domain.PopupNotifications.ISingleStatePopupNotificationFactory;

namespace Mobile.ViewModels.Notifications.PopupNotifications
{
    [Export(typeof(ITradePopupsSupervisor))]
    public class MobileTradePopupsSupervisor : TradePopupsSupervisorBase
    {
        /// <summary>
        /// The base constructors subscribe the handlers, so popups can appear as soon as the
        /// container creates this object. They keep appearing until Dispose removes the
        /// subscriptions.
        /// </summary>
        public MobileTradePopupsSupervisor(ITradingCommandService tradingCommandService,
            IPendingOrderRepository pendingOrderRepository,
            Mobile.Domain.Trading.Positions.IPositionRepository positionRepository,
            IFactory<ITradeCommand, ITradeCommandNotification> tradeCommandNotificationFactory,
            IFactory<IOrder, IPendingOrderPartiallyFilledNotification> pendingOrderPartiallyFilledNotification,
            IFactory<IOrder, IPendingOrderFilledNotification> pendingOrderFilledNotificationFactory,
            IFactory<IOrder, IPendingOrderShortTradingNotAllowedNotification> pendingOrderShortTradingNotAllowedNotificationFactory,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            IFactory<IOrder, IPendingOrderTradeNoMoneyPopupNotification> pendingOrderTradeNoMoneyPopupNotificationFactory)
            : base(tradingCommandService,
                pendingOrderRepository,
                positionRepository,
                tradeCommandNotificationFactory,
                pendingOrderPartiallyFilledNotification,
                pendingOrderFilledNotificationFactory,
                pendingOrderShortTradingNotAllowedNotificationFactory,
                singleStatePopupNotificationFactory,
                pendingOrderTradeNoMoneyPopupNotificationFactory)
        {
        }
    }
}

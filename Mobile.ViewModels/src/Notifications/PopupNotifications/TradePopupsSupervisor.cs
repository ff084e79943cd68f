/*
 * Turns trading events into popups. TradePopupsSupervisor listens for commands starting to execute
 * and shows a notification built for each command. TradePopupsSupervisorBase adds handlers for
 * pending orders being removed, updated or failing, and for positions closed by take profit or
 * stop loss, sending each event to a matching popup factory. Every subscription is made in a
 * constructor, and every handler creates its popup and shows it right away. Dispose calls the
 * virtual OnDispose, where the derived class detaches its own handlers first and then calls the
 * base to detach the command handler.
 */
using System;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading;
using System.Collections.Generic;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using ITradeCommand = Mobile.Domain.Trading.Commands.ITradeCommand;
using OrderStatus = Mobile.Domain.Trading.Orders.OrderStatus;
using ISingleStatePopupNotificationFactory = Mobile.Domain.PopupNotifications.ISingleStatePopupNotificationFactory;

namespace Mobile.ViewModels.Notifications.PopupNotifications
{
    /// <summary>
    /// Abstract with no abstract members: it exists only to be derived from, and it supplies the
    /// command subscription and its cleanup.
    /// </summary>
    public abstract class TradePopupsSupervisor : ITradePopupsSupervisor
    {
        private readonly IFactory<ITradeCommand, ITradeCommandNotification> _tradeCommandNotificationFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public TradePopupsSupervisor(ITradingCommandService tradingCommandService,
            IFactory<ITradeCommand, ITradeCommandNotification> tradeCommandNotificationFactory)
        {
            _tradeCommandNotificationFactory = tradeCommandNotificationFactory;
            _tradingCommandService = tradingCommandService;
            // Subscribing here makes the instance active as soon as it is built. Until OnDispose
            // removes the handler, the service keeps this object alive through the delegate and
            // keeps raising popups.
            _tradingCommandService.CommandExecuting += OnCommandExecuting;
        }

        /// <summary>
        /// Each executing command gets its own new notification, which is shown immediately.
        /// </summary>
        private void OnCommandExecuting(ITradeCommand command)
        {
            var notification = _tradeCommandNotificationFactory.Create(command);
            notification.Show();
        }

        /// <summary>
        /// Not virtual, so subclasses extend cleanup by overriding OnDispose and calling
        /// base.OnDispose.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }

        /// <summary>
        /// Removing with the same method group matches the delegate added in the constructor, so
        /// the handler is actually detached.
        /// </summary>
        protected virtual void OnDispose()
        {
            _tradingCommandService.CommandExecuting -= OnCommandExecuting;
        }
    }

    /// <summary>
    /// Adds order and position popups on top of the command popups, with one factory per kind of
    /// event.
    /// </summary>
    public abstract class TradePopupsSupervisorBase : TradePopupsSupervisor
    {
        /// <summary>
        /// Kept in a field so the exact listener instance can be handed to RemoveListener when
        /// disposing.
        /// </summary>
        private readonly SimpleEventListener<OrderUpdatedEventArgs> _orderUpdatedEventListener;
        private readonly IFactory<IOrder, IPendingOrderFilledNotification> _pendingOrderFilledNotificationFactory;
        private readonly IFactory<IOrder, IPendingOrderPartiallyFilledNotification> _pendingOrderPartiallyFilledNotification;
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly IFactory<IOrder, IPendingOrderShortTradingNotAllowedNotification> _pendingOrderShortTradingNotAllowedNotificationFactory;
        private readonly IFactory<IOrder, IPendingOrderTradeNoMoneyPopupNotification> _pendingOrderTradeNoMoneyPopupNotificationFactory;
        private readonly IPositionRepository _positionRepository;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

        protected TradePopupsSupervisorBase(ITradingCommandService tradingCommandService,
            IPendingOrderRepository pendingOrderRepository,
            IPositionRepository positionRepository,
            IFactory<ITradeCommand, ITradeCommandNotification> tradeCommandNotificationFactory,
            IFactory<IOrder, IPendingOrderPartiallyFilledNotification> pendingOrderPartiallyFilledNotification,
            IFactory<IOrder, IPendingOrderFilledNotification> pendingOrderFilledNotificationFactory,
            IFactory<IOrder, IPendingOrderShortTradingNotAllowedNotification> pendingOrderShortTradingNotAllowedNotificationFactory,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            IFactory<IOrder, IPendingOrderTradeNoMoneyPopupNotification> pendingOrderTradeNoMoneyPopupNotificationFactory)
            : base(tradingCommandService, tradeCommandNotificationFactory)
        {
            _pendingOrderRepository = pendingOrderRepository;
            _positionRepository = positionRepository;
            _pendingOrderPartiallyFilledNotification = pendingOrderPartiallyFilledNotification;
            _pendingOrderFilledNotificationFactory = pendingOrderFilledNotificationFactory;
            _pendingOrderShortTradingNotAllowedNotificationFactory = pendingOrderShortTradingNotAllowedNotificationFactory;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _pendingOrderTradeNoMoneyPopupNotificationFactory = pendingOrderTradeNoMoneyPopupNotificationFactory;

            // ItemsRemoved drives the filled and expired popups: an order leaving the pending
            // repository is checked for its final status.
            _pendingOrderRepository.Items.ItemsRemoved += OnPendingOrderDeleted;
            _orderUpdatedEventListener = new SimpleEventListener<OrderUpdatedEventArgs>(OnPendingOrderUpdated);
            // Uses the SimpleEventListener wrapper rather than a C# event, so it is detached with
            // RemoveListener, not -=.
            _pendingOrderRepository.OrderUpdatedEvent.AddListener(_orderUpdatedEventListener, true);
            _pendingOrderRepository.OrderError += OnOrderError;

            // Both position events share one caption and differ only in the description text.
            _positionRepository.PositionClosedByTakeProfit += OnPositionClosedByTakeProfit;
            _positionRepository.PositionClosedByStopLoss += OnPositionClosedByStopLoss;
        }

        /// <summary>
        /// Virtual, so a derived supervisor can change or suppress the stop-loss popup. The
        /// description fills placeholder 0 with the position id and placeholder 1 with the VWAP
        /// quote.
        /// </summary>
        protected virtual void OnPositionClosedByStopLoss(IPosition position, Quote vwap)
        {
            var description = string.Format(MobileStrings.TradePopupsSupervisorBase_TheStopLossOfPositionWithID_0_WasTriggeredOrderFilledAtVWAP_1,
                position.Id, vwap);
            ShowNotificationForPositionProtectionTriggered(description);
        }

        /// <summary>
        /// Mirrors the stop-loss handler with the take-profit text. It is also virtual and also
        /// ends in the shared success popup.
        /// </summary>
        protected virtual void OnPositionClosedByTakeProfit(IPosition position, Quote vwap)
        {
            var description = string.Format(
                MobileStrings.TradePopupsSupervisorBase_TheTakeProfitOfPositionWithID_0_WasTriggeredOrderFilledAtVWAP_1,
                position.Id, vwap);
            ShowNotificationForPositionProtectionTriggered(description);
        }

        /// <summary>
        /// Shown as a Success popup with the fixed caption, whichever of the two protections
        /// triggered.
        /// </summary>
        private void ShowNotificationForPositionProtectionTriggered(string description)
        {
            var notification = _singleStatePopupNotificationFactory.CreateSuccess(MobileStrings.PositionProtectionWasTriggered, description);

            notification.Show();
        }

        /// <summary>
        /// Revert shows the short-trading-not-allowed popup, NoMoney shows the insufficient-funds
        /// popup, and None shows nothing. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private void OnOrderError(OrderErrorType orderErrorType, IOrder order)
        {
            switch (orderErrorType)
            {
                case OrderErrorType.Revert:
                    _pendingOrderShortTradingNotAllowedNotificationFactory.Create(order).Show();
                    break;
                case OrderErrorType.NoMoney:
                    _pendingOrderTradeNoMoneyPopupNotificationFactory.Create(order).Show();
                    break;
                // The default label comes before None, but switch labels match regardless of their
                // order, so None still reaches its own empty case.
                default:
                    throw new ArgumentOutOfRangeException("orderErrorType", orderErrorType, null);
                case OrderErrorType.None:
                    break;
            }
        }

        private void OnPendingOrderUpdated(OrderUpdatedEventArgs args)
        {
            // Only an order that is still pending with update type Modified gets the
            // partially-filled popup. Any other update type, or an order no longer pending, is
            // ignored.
            if (!args.Order.IsPending || args.OrderUpdateType != OrderUpdateType.Modified) return;

            var notification = _pendingOrderPartiallyFilledNotification.Create(args.Order);

            notification.Show();
        }

        /// <summary>
        /// A single removal can carry several orders, and each one is checked on its own, so one
        /// batch can raise several popups.
        /// </summary>
        private void OnPendingOrderDeleted(IEnumerable<IOrder> orders)
        {
            foreach (var order in orders)
            {
                // Every path that reaches Show assigns this variable, because the default case
                // skips to the next order with continue.
                IPopupNotification notification;
                switch (order.Status)
                {
                    // Expired orders get a generic Success popup with the expired text, rather
                    // than an order-specific notification type.
                    case OrderStatus.Expired:
                        notification = _singleStatePopupNotificationFactory.CreateSuccess(MobileStrings.OrderExpired, GetOrderDescription(order.Id));
                        break;
                    case OrderStatus.Filled:
                        notification = _pendingOrderFilledNotificationFactory.Create(order);
                        break;

                    // Any status other than Expired or Filled produces no popup for that order.
                    default:
                        continue;
                }
                notification.Show();
            }
        }

        /// <summary>
        /// Fills placeholder 0 with the order id.
        /// </summary>
        private static string GetOrderDescription(long orderId)
        {
            return string.Format(MobileStrings.Trading_YourOrderWithID_0_has_expired, orderId);
        }

        /// <summary>
        /// Each -= uses the same method group that was added, so the matching delegate is removed.
        /// The listener goes through RemoveListener with the stored instance.
        /// </summary>
        protected override void OnDispose()
        {
            _pendingOrderRepository.Items.ItemsRemoved -= OnPendingOrderDeleted;
            _pendingOrderRepository.OrderUpdatedEvent.RemoveListener(_orderUpdatedEventListener);
            _pendingOrderRepository.OrderError -= OnOrderError;
            _positionRepository.PositionClosedByTakeProfit -= OnPositionClosedByTakeProfit;
            _positionRepository.PositionClosedByStopLoss -= OnPositionClosedByStopLoss;
            // Must stay, because it removes the CommandExecuting handler registered by
            // TradePopupsSupervisor. Without it, command popups would keep appearing after
            // Dispose.
            base.OnDispose();
        }
    }
}

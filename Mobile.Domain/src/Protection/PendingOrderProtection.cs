/*
 * Every value is read live from the order, and the order's Updated event is passed on as this
 * object's Updated. A change is built by the trade command factory and run by the trading command
 * service with notification. The returned promise completes from the command's Done or Error
 * event. The constructor subscribes to the order, so the owner must call Dispose to detach.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Protection;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// The stop loss or take profit of a pending order. Dragging changes nothing until the new price is sent as
    /// an order modification that keeps the other values of the order as they are.
    /// </summary>
    public sealed class PendingOrderProtection : IPendingOrderProtection, IDisposable
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public PendingOrderProtection(IOrder order, ProtectionType protectionType, ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService)
        {
            Order = order;
            ProtectionType = protectionType;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            Order.Updated += OnOrderUpdated;
        }

        public event Action Updated;

        public IOrder Order { get; }
        public ProtectionType ProtectionType { get; }
        public ISymbol Symbol => Order.Symbol;
        public TradeSide TradeSide => Order.TradeSide;
        public Size Size => Order.SubmittedSize;
        public decimal EntryPrice => Order.EntryPrice;
        public bool IsRemovable => true;
        /// <summary>
        /// Any type other than StopLoss reads the take profit; with only two enum values, that is
        /// TakeProfit.
        /// </summary>
        public decimal? ProtectionPrice => ProtectionType == ProtectionType.StopLoss ? Order.StopLoss : Order.TakeProfit;

        /// <summary>
        /// A take profit is always TP. For a stop loss, trailing is checked before guaranteed, so a
        /// stop that is both shows TSL.
        /// </summary>
        public string Title => ProtectionType == ProtectionType.TakeProfit ? MobileStrings.TP
            : Order.IsStopLossTrailing ? MobileStrings.TSL : Order.IsGuaranteedStopLoss ? MobileStrings.GSL : MobileStrings.SL;

        public void Scroll(double? price)
        {
        }

        public void RemoveProtection()
        {
            // Removal is a modification to a null price. The promise is not returned, so the
            // caller does not learn whether it succeeded.
            ModifyProtection(null);
        }

        public IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice)
        {
            var newPrice = (decimal?) newProtectionPrice;
            // Only the edited side takes the new price. For an order at SL 1.10 and TP 1.30,
            // moving the take profit to 1.25 sends SL 1.10 and TP 1.25.
            var stopLoss = ProtectionType == ProtectionType.StopLoss ? newPrice : Order.StopLoss;
            var takeProfit = ProtectionType == ProtectionType.TakeProfit ? newPrice : Order.TakeProfit;
            // The order's trailing and guaranteed flags are carried over, and a null stop-loss
            // trigger method becomes the enum's default.
            var absoluteStopLoss = AbsoluteStopLoss.TryCreate(stopLoss, Order.StopLossTriggerMethod ?? default(OrderTriggerMethod),
                Order.IsStopLossTrailing, Order.IsGuaranteedStopLoss);

            // Entry price, size, expiry, stop trigger method and slippage are resent as the order
            // has them, so only the protection prices change.
            var command = _tradeCommandFactory.ModifyOrderCommand(Order, Order.EntryPrice, Order.SubmittedSize, Order.ExpireDate,
                Order.StopTriggerMethod, absoluteStopLoss, TakeProfitProtection.FromAbsoluteTakeProfit(takeProfit), Order.SlippageInPips);
            var promise = new Promise<PromiseResult>();
            // The handlers are attached before execution, so a result raised while the command
            // runs still completes the promise.
            command.Done += _ => promise.RaiseCompleted(PromiseResult.Success);
            command.Error += (_, __) => promise.RaiseCompleted(PromiseResult.Failure);
            _tradingCommandService.ExecuteCommandWithNotification(command);
            return promise;
        }

        private void OnOrderUpdated()
        {
            Updated.Raise();
        }

        public void Dispose()
        {
            Order.Updated -= OnOrderUpdated;
        }
    }
}

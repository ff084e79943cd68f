/*
 * Adapts the order-entry calls of IOrderCommandFactory onto an ITradeCommandFactory, with stop
 * loss and take profit passed through as given. Each method unwraps the Quote to its decimal Value
 * and forwards the other arguments. The three create methods pass null in the slot after the
 * expiration and cast the result to the narrower command interface. Modifying an order drops the
 * trigger method unless the order type is a stop order. Modifying a position is a direct
 * pass-through.
 */
using System;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Orders.Factories;

#nullable enable
namespace Mobile.ViewModels.Orders.Protection
{
    public class OrderCommandFactoryProtectionInPrices : IOrderCommandFactory
    {
        /// <summary>
        /// Builds every command; this class only reorders and converts arguments for it.
        /// </summary>
        private readonly ITradeCommandFactory _tradeCommandFactory;

        public OrderCommandFactoryProtectionInPrices(ITradeCommandFactory tradeCommandFactory)
        {
            _tradeCommandFactory = tradeCommandFactory;
        }

        public ICreateLimitPendingOrderCommand CreateLimitPendingOrderCommand(
            string methodName,
            ISymbol symbol,
            Domain.Sizes.Size size,
            Quote price,
            Domain.Traders.TradeSide tradeSide,
            DateTime? expirationInUtc,
            string comment,
            IStopLoss? stopLoss,
            TakeProfitProtection? takeProfitProtection)
        {
            // The cast throws InvalidCastException if the returned command does not implement
            // ICreateLimitPendingOrderCommand.
            return (ICreateLimitPendingOrderCommand) _tradeCommandFactory.CreateLimitPendingOrderCommand(methodName, symbol, size, price.Value, tradeSide, expirationInUtc, null, comment, stopLoss, takeProfitProtection);
        }

        public ICreateStopPendingOrderCommand CreateStopPendingOrderCommand(
            string methodName,
            ISymbol symbol,
            Domain.Sizes.Size size,
            Quote price,
            OrderTriggerMethod? stopTriggerMethod,
            Domain.Traders.TradeSide tradeSide,
            DateTime? expirationInUtc,
            string comment,
            IStopLoss? stopLoss,
            TakeProfitProtection? takeProfitProtection)
        {
            // Same pattern as the limit order, with the trigger method placed before the trade
            // side.
            return (ICreateStopPendingOrderCommand) _tradeCommandFactory.CreateStopPendingOrderCommand(methodName, symbol, size, price.Value, stopTriggerMethod, tradeSide, expirationInUtc, null, comment, stopLoss, takeProfitProtection);
        }

        public ICreateStopLimitPendingOrderCommand CreateStopLimitPendingOrderCommand(
            string methodName,
            ISymbol symbol,
            Domain.Sizes.Size size,
            Quote price,
            OrderTriggerMethod? stopTriggerMethod,
            Domain.Traders.TradeSide tradeSide,
            DateTime? expirationInUtc,
            string comment,
            IStopLoss? stopLoss,
            TakeProfitProtection? takeProfitProtection,
            decimal slippageInPips)
        {
            // Slippage is passed right after the trade side here, ahead of the expiration, unlike
            // its last place in this method's own parameters.
            return (ICreateStopLimitPendingOrderCommand) _tradeCommandFactory.CreateStopLimitPendingOrderCommand(methodName, symbol, size, price.Value, stopTriggerMethod, tradeSide, slippageInPips, expirationInUtc, null, comment, stopLoss, takeProfitProtection);
        }

        public IModifyOrderCommand ModifyCommand(
            IOrder order,
            Quote price,
            OrderTriggerMethod? stopTriggerMethod,
            Domain.Sizes.Size size,
            DateTime? expirationInUtc,
            IStopLoss? stopLoss,
            TakeProfitProtection? takeProfitProtection,
            decimal? slippageInPips)
        {
            // A trigger method only applies to stop-type orders, so for any other order type the
            // argument becomes null, whatever the caller sent.
            stopTriggerMethod = !order.OrderType.IsStopOrder() ? new OrderTriggerMethod?() : stopTriggerMethod;
            return _tradeCommandFactory.ModifyOrderCommand(order, price.Value, size, expirationInUtc, stopTriggerMethod, stopLoss, takeProfitProtection, slippageInPips);
        }

        /// <summary>
        /// The stop loss stays absolute and take profit is a plain decimal here, both forwarded
        /// unchanged.
        /// </summary>
        public IModifyPositionCommand ModifyPositionCommand(
            IPosition position,
            AbsoluteStopLoss? absoluteStopLoss,
            decimal? takeProfitProtection) => _tradeCommandFactory.ModifyPositionCommand(position, absoluteStopLoss, takeProfitProtection);
    }
}

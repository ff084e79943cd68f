/*
 * Builds trading command objects: three pending-order creators for limit, stop and stop-limit
 * orders, an order modifier, and a position modifier. Each creator takes the calling method's
 * name, the symbol, size, price quote, trade side, an optional UTC expiration, a comment, a stop
 * loss and an optional take profit.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Traders;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Orders.Factories
{
    public interface IOrderCommandFactory
    {
        /// <summary>
        /// Limit orders take no stop trigger method, unlike the stop and stop-limit variants.
        /// </summary>
        ICreateLimitPendingOrderCommand CreateLimitPendingOrderCommand(
            string methodName,
            ISymbol symbol,
            Size size,
            Quote price,
            TradeSide tradeSide,
            System.DateTime? expirationInUtc,
            string comment,
            IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection);

        /// <summary>
        /// Adds an optional trigger method for the stop price.
        /// </summary>
        ICreateStopPendingOrderCommand CreateStopPendingOrderCommand(
            string methodName,
            ISymbol symbol,
            Size size,
            Quote price,
            OrderTriggerMethod? stopTriggerMethod,
            TradeSide tradeSide,
            System.DateTime? expirationInUtc,
            string comment,
            IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection);

        /// <summary>
        /// Takes the same inputs as the stop command plus a required slippage in pips.
        /// </summary>
        ICreateStopLimitPendingOrderCommand CreateStopLimitPendingOrderCommand(
            string methodName,
            ISymbol symbol,
            Size size,
            Quote price,
            OrderTriggerMethod? stopTriggerMethod,
            TradeSide tradeSide,
            System.DateTime? expirationInUtc,
            string comment,
            IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection,
            decimal slippageInPips);

        /// <summary>
        /// Modifies an existing order. Slippage is nullable here, while creating a stop-limit order
        /// requires it.
        /// </summary>
        IModifyOrderCommand ModifyCommand(
            IOrder order,
            Quote price,
            OrderTriggerMethod? stopTriggerMethod,
            Size size,
            System.DateTime? expirationInUtc,
            IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection,
            decimal? slippageInPips);

        /// <summary>
        /// Position changes take an absolute stop loss and a nullable decimal take profit, not the
        /// protection types used for orders.
        /// </summary>
        IModifyPositionCommand ModifyPositionCommand(IPosition position, AbsoluteStopLoss absoluteStopLoss, decimal? takeProfitProtection);
    }
}

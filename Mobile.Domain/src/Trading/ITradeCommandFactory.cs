/*
 * Single place to build trade commands: cancelling and modifying orders, modifying and closing
 * positions, creating market orders, and creating the three pending order kinds. The pending-order
 * creators share one parameter pattern: method name, symbol, size, price, side, optional UTC
 * expiry, label, comment and protection. Each adds only what its kind needs.
 */
using System;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Trading.Delete;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Domain.Trading
{
    public interface ITradeCommandFactory
    {
        ICancelOrderCommand CancelOrderCommand(IOrder order);
        /// <summary>
        /// Position protection is given as an absolute stop-loss and an optional take-profit price.
        /// </summary>
        IModifyPositionCommand ModifyPositionCommand(IPosition position, AbsoluteStopLoss absoluteStopLoss, decimal? takeProfit);

        IMarketOrderCommand CreateMarketOrderCommand(MarketOrderParameterBase parameter);

        /// <summary>A full or partial (PartialClosePositionParameter) close of the parameter's position.</summary>
        IClosePositionCommand ClosePositionCommand(ClosePositionParameterBase parameter);

        /// <summary>
        /// Limit orders take no trigger method and no slippage.
        /// </summary>
        ICreatePendingOrderCommand CreateLimitPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
            TradeSide tradeSide, DateTime? expirationInUtc, string label, string comment, IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection);

        /// <summary>
        /// Stop orders add an optional trigger method for the stop price.
        /// </summary>
        ICreatePendingOrderCommand CreateStopPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
            OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, DateTime? expirationInUtc, string label, string comment,
            IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection);

        /// <summary>
        /// Stop-limit orders add both the trigger method and a slippage allowance in pips.
        /// </summary>
        ICreatePendingOrderCommand CreateStopLimitPendingOrderCommand(string methodName, ISymbol symbol, Size size, decimal price,
            OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, decimal slippageInPips, DateTime? expirationInUtc,
            string label, string comment, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection);

        /// <summary>
        /// Restates the order's price, size, expiry, trigger, protection and slippage in one call;
        /// the nullable values may be null.
        /// </summary>
        IModifyOrderCommand ModifyOrderCommand(IOrder order, decimal price, Size size, DateTime? expirationInUtc,
            OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection,
            decimal? slippageInPips);
    }
}

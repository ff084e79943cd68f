using System;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Values the order form starts with besides symbol, side, size and entry price. A protection
    /// is given either in pips or as a price; the other one is null.
    /// </summary>
    public record CreateOrderData(
        OrderTriggerMethod? EntryTriggerMethod,
        bool IsExpiryEnabled,
        DateTime? ExpiryDateTime,
        string Comment,
        bool IsStopLossEnabled,
        decimal? StopLossPips,
        decimal? StopLossPrice,
        bool IsStopLossTrailing,
        OrderTriggerMethod? StopLossTriggerMethod,
        bool IsStopLossGuaranteed,
        bool IsTakeProfitEnabled,
        decimal? TakeProfitPips,
        decimal? TakeProfitPrice,
        decimal? StopLimitRange);
}

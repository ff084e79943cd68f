using System;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Domain.Trading.Orders
{
    public interface IOrder : IDomainObjectWithId
    {
        event Action Updated;

        /// <summary>Raised when values that follow the market (such as Distance) are recalculated.</summary>
        event Action Recalculated;

        ISymbol Symbol { get; }

        string SymbolName { get; }

        OrderType OrderType { get; }

        /// <summary>The order type as shown to the trader.</summary>
        string TypeString { get; }

        OrderStatus Status { get; }

        bool IsPending { get; }

        TradeSide TradeSide { get; }

        decimal EntryPrice { get; }

        /// <summary>Null until the order is (partly) filled.</summary>
        decimal? ExecutionPrice { get; }

        Size SubmittedSize { get; }

        Size ExecutedSize { get; }

        DateTime OpenTime { get; }

        /// <summary>UTC expiry; null for an order that does not expire.</summary>
        DateTime? ExpireDate { get; }

        /// <summary>Distance of the entry price from the market, null while there is no quote.</summary>
        decimal? Distance { get; }

        decimal? SlippageInPips { get; }

        OrderTriggerMethod? StopTriggerMethod { get; }

        decimal? StopLoss { get; }

        decimal? StopLossInPips { get; }

        bool IsStopLossTrailing { get; }

        bool IsGuaranteedStopLoss { get; }

        OrderTriggerMethod? StopLossTriggerMethod { get; }

        decimal? TakeProfit { get; }

        decimal? TakeProfitInPips { get; }

        string Comment { get; }
    }
}

/*
 * A read-only view of a closing deal, combining the id, deal-profit and net-profit contracts it
 * extends. It holds the offsetting deals, the closed size, side, type, impact, times and prices.
 */
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trade.TradeStatistics;
using Mobile.Domain.Traders;
using System;

namespace Mobile.Domain.Deals
{
    public interface IClosingLightDeal : IDomainObjectWithId, IDealProfit, INetProfitItem
    {
        DateTime PositionOpenTime { get; }
        /// <summary>
        /// Each entry names one deal offsetting this one, with its volume, time and decimal price.
        /// </summary>
        IClosingDealOffset[] Offsets { get; }
        long PositionId { get; }
        long OrderId { get; }
        Size ClosedSize { get; }
        ISymbol Symbol { get; }
        DealStatus DealStatus { get; }
        TradeSide TradeSide { get; }
        DealType DealType { get; }
        PositionImpact? PositionImpact { get; }
        DateTime ExecutionTimeUtc { get; }
        DateTime CreateTime { get; }
        /// <summary>
        /// Entry price, balance and execution price are nullable here, so readers must handle a
        /// deal that carries none of them.
        /// </summary>
        decimal? EntryPrice { get; }
        decimal? Balance { get; }
        decimal? ExecutionPrice { get; }
        decimal BaseToUsdConversionRate { get; }
    }
}

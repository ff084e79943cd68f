/*
 * A full read-only view of a deal. It gives the requested, filled, opening and closed amounts both
 * as sizes and as volumes, and it also holds profit, channels, prices, conversion rates, equity
 * extremes and closing details. UpdateDepthSnapshot is its only method and DepthSnapshotReceived
 * its only event; every other member is a getter.
 */
using System.Collections.Generic;
using System;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Deals
{
    public interface IDeal : IDomainObjectWithId, IDealProfit
    {
        /// <summary>
        /// Nullable here, while IClosingLightDeal gives the position open time as a non-nullable
        /// DateTime.
        /// </summary>
        DateTime? PositionOpenTime { get; }
        Size FilledSize { get; }
        Size OpeningSize { get; }
        Size RequestedSize { get; }
        long PositionId { get; }
        long OrderId { get; }
        decimal RequestedVolume { get; }
        decimal FilledVolume { get; }
        decimal ClosedVolume { get; }
        decimal? Stake { get; }
        Size ClosedSize { get; }
        decimal NetProfit { get; }
        string Label { get; }
        string Comment { get; }
        string Channel { get; }
        /// <summary>
        /// These typed channels sit beside the free-form Channel string and do not replace it.
        /// </summary>
        IReadOnlyCollection<AdditionalChannel> AdditionalChannels { get; }
        ISymbol Symbol { get; }
        DealStatus DealStatus { get; }
        TradeSide TradeSide { get; }
        DealType DealType { get; }
        PositionImpact? PositionImpact { get; }
        DateTime ExecutionTimeUtc { get; }
        DateTime CreateTime { get; }
        decimal? SpotRate { get; }
        /// <summary>
        /// A Quote here, while IClosingLightDeal exposes the execution price as a nullable decimal.
        /// </summary>
        Quote? ExecutionPrice { get; }
        decimal? EntryPrice { get; }
        decimal BaseToUsdConversionRate { get; }
        Commissions UnrealizedCommission { get; }
        decimal QuoteToDepositConversionRate { get; }
        decimal? Balance { get; }
        TradeSide OpeningTradeSide { get; }
        /// <summary>
        /// The opening side is always a value, but the closing side is nullable, so a deal may
        /// report none.
        /// </summary>
        TradeSide? ClosingTradeSide { get; }
        decimal? MinEquity { get; }
        decimal? MaxEquity { get; }
        decimal FilledUsdVolume { get; }
        decimal ClosedUsdVolume { get; }
        ILightClosePositionDetails ClosePositionDetails { get; }
        bool? IsMirroringCommissionInner { get; }
        decimal LotSize { get; }
        decimal? MarginRate { get; }
        IDepthSnapshot DepthSnapshot { get; }
        /// <summary>
        /// The snapshot's id is kept as its own nullable long, beside the snapshot object.
        /// </summary>
        long? DepthSnapshotId { get; }
        event Action DepthSnapshotReceived;
        void UpdateDepthSnapshot(IDepthSnapshot depthSnapshot);
    }
}

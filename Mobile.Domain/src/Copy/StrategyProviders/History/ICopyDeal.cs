/*
 * Declares the read-only view of a copy-trading history deal, implemented by CopyDeal. Every
 * member is a getter, so holders cannot change a deal through it.
 */
using System;
using Mobile.Domain.Deals;
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Copy.StrategyProviders.History
{
    public interface ICopyDeal
    {
        long DealId { get; }

        long PositionId { get; }

        DealStatus DealStatus { get; }

        ICIdSymbolInfo Symbol { get; }

        TradeSide TradeSide { get; }

        decimal FilledVolume { get; }

        decimal LotSize { get; }

        decimal BaseToUsdConversionRate { get; }

        decimal ExecutionPrice { get; }

        string Channel { get; }

        /// <summary>Null for a deal that closed no position.</summary>
        ICopyClosePositionDetail ClosePositionDetail { get; }

        DateTime CreateTime { get; }

        /// <summary>
        /// May be null, so readers cannot count on a value here as they can for ExecutionTime.
        /// </summary>
        DateTime? PositionOpenTime { get; }

        DateTime ExecutionTime { get; }
    }
}

/*
 * Holds one deal from a copy-trading history as an immutable value: the constructor copies each
 * argument into a get-only property, and nothing changes afterwards. It implements ICopyDeal, so
 * history consumers can read deals through the interface instead of this type.
 */
using System;
using Mobile.Domain.Deals;
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Copy.StrategyProviders.History
{
    public sealed class CopyDeal : ICopyDeal
    {
        /// <summary>
        /// Stores every argument as given, with no checks. A null symbol, channel or close detail,
        /// or a zero lot size or rate, passes straight through to readers.
        /// </summary>
        public CopyDeal(long dealId, long positionId, DealStatus dealStatus, ICIdSymbolInfo symbol, TradeSide tradeSide, decimal filledVolume,
            decimal lotSize, decimal baseToUsdConversionRate, decimal executionPrice, string channel, ICopyClosePositionDetail closePositionDetail,
            DateTime createTime, DateTime? positionOpenTime, DateTime executionTime)
        {
            DealId = dealId;
            PositionId = positionId;
            DealStatus = dealStatus;
            Symbol = symbol;
            TradeSide = tradeSide;
            FilledVolume = filledVolume;
            LotSize = lotSize;
            BaseToUsdConversionRate = baseToUsdConversionRate;
            ExecutionPrice = executionPrice;
            Channel = channel;
            ClosePositionDetail = closePositionDetail;
            CreateTime = createTime;
            PositionOpenTime = positionOpenTime;
            ExecutionTime = executionTime;
        }

        public long DealId { get; }

        public long PositionId { get; }

        public DealStatus DealStatus { get; }

        public ICIdSymbolInfo Symbol { get; }

        public TradeSide TradeSide { get; }

        public decimal FilledVolume { get; }

        public decimal LotSize { get; }

        public decimal BaseToUsdConversionRate { get; }

        public decimal ExecutionPrice { get; }

        public string Channel { get; }

        public ICopyClosePositionDetail ClosePositionDetail { get; }

        public DateTime CreateTime { get; }

        /// <summary>
        /// Nullable, unlike CreateTime and ExecutionTime, so readers must handle a deal that
        /// carries no position open time.
        /// </summary>
        public DateTime? PositionOpenTime { get; }

        public DateTime ExecutionTime { get; }
    }
}

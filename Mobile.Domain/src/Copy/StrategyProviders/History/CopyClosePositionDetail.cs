/*
 * Immutable details of a closed copy position. All values are set once in the constructor.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.History
{
    public sealed class CopyClosePositionDetail : ICopyClosePositionDetail
    {
        /// <summary>
        /// Ten positional arguments, nine of them decimal, so arguments passed in the wrong order
        /// still compile. Callers must follow this order, with closedVolume before entryPrice and
        /// commission before both broker commissions.
        /// </summary>
        public CopyClosePositionDetail(decimal swap, decimal profit, decimal netProfit, decimal closedVolume, decimal entryPrice, decimal commission,
            decimal introducingBrokerCommission, decimal mirroringCommission, decimal pnlConversionRate, DateTime positionOpenTime)
        {
            Swap = swap;
            Profit = profit;
            NetProfit = netProfit;
            ClosedVolume = closedVolume;
            EntryPrice = entryPrice;
            Commission = commission;
            IntroducingBrokerCommission = introducingBrokerCommission;
            MirroringCommission = mirroringCommission;
            PnlConversionRate = pnlConversionRate;
            PositionOpenTime = positionOpenTime;
        }

        public decimal Swap { get; }

        public decimal Profit { get; }

        public decimal NetProfit { get; }

        public decimal ClosedVolume { get; }

        public decimal EntryPrice { get; }

        public decimal Commission { get; }

        public decimal IntroducingBrokerCommission { get; }

        public decimal MirroringCommission { get; }

        public decimal PnlConversionRate { get; }

        public DateTime PositionOpenTime { get; }
    }
}

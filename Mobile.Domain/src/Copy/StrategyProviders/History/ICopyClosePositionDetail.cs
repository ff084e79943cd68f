using System;

namespace Mobile.Domain.Copy.StrategyProviders.History
{
    /// <summary>What closing (part of) a position brought.</summary>
    public interface ICopyClosePositionDetail
    {
        decimal Swap { get; }

        decimal Profit { get; }

        decimal NetProfit { get; }

        decimal ClosedVolume { get; }

        decimal EntryPrice { get; }

        decimal Commission { get; }

        decimal IntroducingBrokerCommission { get; }

        decimal MirroringCommission { get; }

        /// <summary>The fee paid for converting the profit into the deposit currency.</summary>
        decimal PnlConversionRate { get; }

        DateTime PositionOpenTime { get; }
    }
}

/*
 * Trade statistics view model for copy trading. Callers push in the deposit currency, its digits,
 * the statistic period and the aggregated statistic, and read back raw numbers and formatted
 * strings. The period and statistic are write-only, and every output is nullable, so a view has to
 * handle missing figures.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    public interface ICopyTradeStatisticViewModel : IViewModel, IDisposable
    {
        [CanBeNull] string DepositCurrency { get; set; }

        /// <summary>
        /// Digit count that goes with DepositCurrency; both are settable by callers.
        /// </summary>
        int DepositCurrencyDigits { get; set; }

        /// <summary>
        /// Write-only, so the assigned period cannot be read back through this interface.
        /// </summary>
        [CanBeNull]
        Domain.Copy.Roi.TradeStatisticPeriod TradeStatisticPeriod { set; }

        [CanBeNull]
        Domain.Statistic.IAggregatedSymbolDayStatistic Statistic { set; }

        [CanBeNull]
        string StatisticPeriodLabel { get; }

        /// <summary>
        /// Several figures come as a raw decimal plus a Formatted string, keeping the number for
        /// logic and the string for display.
        /// </summary>
        [CanBeNull]
        decimal? NetProfit { get; }

        [CanBeNull]
        string NetProfitFormatted { get; }

        [CanBeNull]
        string ProfitFactorFormatted { get; }

        [CanBeNull]
        string CommissionFormatted { get; }

        [CanBeNull]
        decimal? MaxBalanceDrawdown { get; }

        /// <summary>
        /// Label and value visibility of the max balance drawdown are two separate flags.
        /// </summary>
        bool IsMaxBalanceDrawdownLabelVisible { get; }

        bool IsMaxBalanceDrawdownValueVisible { get; }

        [CanBeNull]
        int? TotalTrades { get; }

        [CanBeNull]
        int? WinningTrades { get; }

        [CanBeNull]
        decimal? LargestWinningTrade { get; }

        [CanBeNull]
        string LargestWinningTradeFormatted { get; }

        [CanBeNull]
        int? LosingTrades { get; }

        [CanBeNull]
        decimal? LargestLosingTrade { get; }

        [CanBeNull]
        string LargestLosingTradeFormatted { get; }

        [CanBeNull]
        decimal? AverageTrade { get; }

        [CanBeNull]
        string AverageTradeFormatted { get; }

        [CanBeNull]
        decimal? TotalPipsWon { get; }

        [CanBeNull]
        decimal? AveragePipsWonPerTrade { get; }

        /// <summary>
        /// Duration and volume are exposed only as strings, with no raw numeric members.
        /// </summary>
        [CanBeNull]
        string AverageTradeDuration { get; }

        [CanBeNull]
        string UsdVolumeTraded { get; }
    }
}

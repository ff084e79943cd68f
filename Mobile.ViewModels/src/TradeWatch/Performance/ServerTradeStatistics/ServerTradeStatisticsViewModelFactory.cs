/*
 * A container singleton that reads the All figure of each aggregated statistic value and formats
 * it with the current culture, in a fixed row order. Numeric rows go through Item, while the
 * average trade duration is converted from seconds into a day-and-time string. Each call builds a
 * new list and wraps it in a private read-only holder, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Core.Container.Attributes;
using Mobile.Domain.Statistic;

namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    /// <summary>
    /// Turns the server's aggregated trade statistic into title/value rows; an unknown value shows "-".
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IServerTradeStatisticsViewModelFactory))]
    public class ServerTradeStatisticsViewModelFactory : IServerTradeStatisticsViewModelFactory
    {
        public IServerTradeStatisticsViewModel Create(IAggregatedSymbolDayStatistic statistic)
        {
            // The list order is the display order. Average Trade Duration is built inline: its
            // value is cast to double and used as seconds. For example, 93784 seconds becomes 1
            // day 2:03:04 and prints as 1.02:03:04; a missing value prints -.
            var items = new List<IServerTradeStatisticItemViewModel>
            {
                Item("Net Profit", statistic.NetProfit),
                Item("Profit Factor", statistic.ProfitFactor),
                Item("Commission", statistic.Commission),
                Item("Max Balance Drawdown", statistic.MaxBalanceDrawdown),
                Item("Total Trades", statistic.TotalTrades),
                Item("Winning Trades", statistic.WinningTrades),
                Item("Losing Trades", statistic.LosingTrades),
                Item("Largest Winning Trade", statistic.LargestWinningTrade),
                Item("Largest Losing Trade", statistic.LargestLosingTrade),
                Item("Average Trade", statistic.AverageTrade),
                Item("Total Pips Won", statistic.TotalPipsWon),
                Item("Average Pips Won per Trade", statistic.AveragePipsWonPerTrade),
                new ServerTradeStatisticItemViewModel("Average Trade Duration", statistic.AverageTradeDurationInSeconds.All.HasValue
                    ? TimeSpan.FromSeconds((double)statistic.AverageTradeDurationInSeconds.All.Value).ToString(@"d\.hh\:mm\:ss", CultureInfo.CurrentCulture)
                    : "-"),
                Item("USD Volume Traded", statistic.UsdVolumeTraded)
            };
            return new ServerTradeStatisticsViewModel(items);
        }

        /// <summary>
        /// Formats All with group separators and at most two decimals. For example, 12345.678
        /// prints as 12,345.68 in an English culture and 5 prints as 5; a null value prints -.
        /// </summary>
        private static IServerTradeStatisticItemViewModel Item(string title, AggregatedStatisticValue value)
        {
            return new ServerTradeStatisticItemViewModel(title, value.All?.ToString("#,0.##", CultureInfo.CurrentCulture) ?? "-");
        }

        /// <summary>
        /// Keeps the list reference it was given without copying, so Items yields exactly the rows
        /// built in Create.
        /// </summary>
        private sealed class ServerTradeStatisticsViewModel : IServerTradeStatisticsViewModel
        {
            public ServerTradeStatisticsViewModel(IEnumerable<IServerTradeStatisticItemViewModel> items)
            {
                Items = items;
            }

            public IEnumerable<IServerTradeStatisticItemViewModel> Items { get; }
        }

        /// <summary>
        /// Immutable row holding a title and value text that is already formatted.
        /// </summary>
        private sealed class ServerTradeStatisticItemViewModel : IServerTradeStatisticItemViewModel
        {
            public ServerTradeStatisticItemViewModel(string title, string value)
            {
                Title = title;
                Value = value;
            }

            public string Title { get; }

            public string Value { get; }
        }
    }
}

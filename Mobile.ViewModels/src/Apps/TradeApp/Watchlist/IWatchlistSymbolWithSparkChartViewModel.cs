/*
 * Watchlist row variant with a spark chart. It carries a selection flag, optional bid and ask
 * quotes with their trend directions, a trade-enabled flag, a position count and daily deviation
 * text. It also has navigation commands for the symbol overview, the full-screen chart, buy and
 * sell.
 */
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Commands.Navigation;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistSymbolWithSparkChartViewModel : IWatchlistSymbolViewModelBase
    {
        bool IsSelected { get; }
        Quote? Bid { get; }
        Quote? Ask { get; }
        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }
        bool IsTradeEnabled { get; }
        INavigationCommand ShowSymbolOverviewCommand { get; }
        INavigationCommand ShowPhoneFullScreenChartCommand { get; }
        /// <summary>
        /// SelectSymbolCommand is a plain mobile command, unlike the navigation commands declared
        /// around it.
        /// </summary>
        IMobileCommand SelectSymbolCommand { get; }
        string DailyDeviationText { get; }
        int PositionsCount { get; }
        ISparkChartViewModel ChartViewModel { get; }
        INavigationCommand SellCommand { get; }
        INavigationCommand BuyCommand { get; }
    }
}

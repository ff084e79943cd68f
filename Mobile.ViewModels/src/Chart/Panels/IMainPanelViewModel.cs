/*
 * Extends the shared panel contract with what only the main price panel exposes. That covers
 * loading status, bid and ask line wrappers, scrollable price items, the two target overlays,
 * Ichimoku clouds, a scroll-to-default control, warnings about hanging requests and a symbol
 * selector. Every member here is read-only, so callers observe this panel and do not configure it
 * through this interface.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Warnings;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IMainPanelViewModel : IPanelViewModel, INotifyPropertyChanged
    {
        IChartLoadingStatusViewModel LoadingStatusViewModel { get; }
        /// <summary>
        /// Bid and ask use the same wrapper type, and each wrapper is disposable and exposes its
        /// own UI-thread price line view model.
        /// </summary>
        ISpotPriceLineViewModelWrapper BidLineViewModelWrapper { get; }
        ISpotPriceLineViewModelWrapper AskLineViewModelWrapper { get; }
        IUIThreadChartPriceScrollableCollectionViewModel ChartPriceScrollables { get; }
        IUIThreadTradingCentralTargetViewModel TradingCentralTarget { get; }
        IUIThreadBbspTargetViewModel BbspTarget { get; }
        ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel { get; }
        IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel { get; }
        IUIThreadChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel { get; }
        IChartSymbolSelectorViewModel SymbolSelectorViewModel { get; }
        /// <summary>
        /// The three flags come as plain booleans with no setters, so their changes reach the view
        /// only through PropertyChanged.
        /// </summary>
        bool IsSymbolSelectorVisible { get; }
        bool ShowTickVolume { get; }
        bool IsPhone { get; }
    }
}

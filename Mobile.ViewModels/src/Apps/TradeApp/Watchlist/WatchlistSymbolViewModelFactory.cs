/*
 * Builds watchlist row view models by handing each wrapper to the injected spark-chart row factory
 * and returning the result as the shared row base type. The container keeps one instance of this
 * class for the interface.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>Each watchlist row is a symbol with its spark chart.</summary>
    [Export(InstanceKind.Singleton, typeof(IWatchlistSymbolViewModelFactory))]
    public class WatchlistSymbolViewModelFactory : IWatchlistSymbolViewModelFactory
    {
        private readonly IFactory<IWatchlistSymbolWrapper, IWatchlistSymbolWithSparkChartViewModel> _symbolWithSparkChartViewModelFactory;

        public WatchlistSymbolViewModelFactory(IFactory<IWatchlistSymbolWrapper, IWatchlistSymbolWithSparkChartViewModel> symbolWithSparkChartViewModelFactory)
        {
            _symbolWithSparkChartViewModelFactory = symbolWithSparkChartViewModelFactory;
        }

        /// <summary>
        /// No other row type is ever picked: every wrapper goes to the spark-chart factory.
        /// </summary>
        public IWatchlistSymbolViewModelBase Create(IWatchlistSymbolWrapper wrapper)
        {
            return _symbolWithSparkChartViewModelFactory.Create(wrapper);
        }
    }
}

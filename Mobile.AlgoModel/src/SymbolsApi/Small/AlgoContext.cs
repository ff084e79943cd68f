/*
 * Holds the four services an indicator uses while it runs: market data, indicator wrappers, quote
 * notifications and symbols. The controller builds one per initialization and passes it to the
 * root indicator. All properties are get-only, so the set is fixed once constructed.
 */
using Mobile.AlgoModel.Indicator;
using Mobile.AlgoModel.MarketApi;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public class AlgoContext
    {
        public AlgoContext(
            ISmallMarketDataProvider marketDataProvider,
            ISmallIndicatorWrapperProvider indicatorWrapperProvider,
            ISymbolsObserver symbolsObserver, ISmallSymbolsProvider symbolsProvider)
        {
            IndicatorWrapperProvider = indicatorWrapperProvider;
            SymbolsProvider = symbolsProvider;
            MarketDataProvider = marketDataProvider;
            SymbolsObserver = symbolsObserver;
        }

        public ISmallMarketDataProvider MarketDataProvider { get; }
        public ISymbolsObserver SymbolsObserver { get; }
        public ISmallSymbolsProvider SymbolsProvider { get; }
        public ISmallIndicatorWrapperProvider IndicatorWrapperProvider { get; }
    }
}

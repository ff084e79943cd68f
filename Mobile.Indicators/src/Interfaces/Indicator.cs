using Mobile.Domain.ChartFrames;
using Mobile.Indicators.Internals;
using Mobile.Indicators.SymbolsAPI;

namespace Mobile.Indicators.Interfaces
{
    /// <summary>
    /// Base of every indicator: parameters and outputs are properties set before Initialize; Calculate
    /// runs once per bar index, again for a bar whose prices changed.
    /// </summary>
    public abstract class Indicator
    {
        public string SymbolName { get; set; }

        public ChartFramePeriod TimeFrame { get; set; }

        public IIndicatorAccessor Indicators { get; set; }

        public ISymbolsProvider SymbolsProvider { get; set; }

        public IMarketDataProvider MarketDataProvider { get; set; }

        protected MarketSeries MarketSeries => MarketDataProvider.BaseSeries;

        public void InitializeInternal()
        {
            Initialize();
        }

        public void CalculateInternal(int index)
        {
            Calculate(index);
        }

        protected virtual void Initialize()
        {
        }

        public abstract void Calculate(int index);
    }
}

using Mobile.AlgoModel.MarketApi;
using Mobile.AlgoModel.SymbolsApi.Small;
using Mobile.Indicators.Interfaces;

namespace Mobile.AlgoModel.Indicator
{
    /// <summary>
    /// The indicators of one chart source as an indicator sees them.
    /// </summary>
    public class SmallIndicatorAccessor : IIndicatorAccessor
    {
        public SmallIndicatorAccessor(ISmallChartSource chartSource, AlgoContext algoContext)
        {
            ChartSource = chartSource;
            AlgoContext = algoContext;
        }

        public ISmallChartSource ChartSource { get; }

        public AlgoContext AlgoContext { get; }
    }
}

/*
 * Turns an indicator addition into an analytics event, and is registered with the container under
 * its interface. The chart's frame period and plot type are read from the given contexts at the
 * moment of the call.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    [Export(typeof(IIndicatorAnalyticService))]
    public class IndicatorAnalyticService : IIndicatorAnalyticService
    {
        private readonly IAnalyticService _analyticService;

        public IndicatorAnalyticService(IAnalyticService analyticService)
        {
            _analyticService = analyticService;
        }

        /// <summary>
        /// The event constructor takes symbol, period, plot type, then indicator name, which
        /// differs from this method's parameter order.
        /// </summary>
        public void TrackIndicatorAdded(
            string indicatorName,
            string symbolName,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            var chartFramePeriod = chartFramePeriodContext.ChartFramePeriod;
            var chartPlotType = chartJsonContext.ChartPlotType;

            _analyticService.Track(
                new IndicatorAddedEvent(symbolName, chartFramePeriod, chartPlotType, indicatorName));
        }
    }
}

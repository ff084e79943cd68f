/*
 * Declares analytics tracking for an added indicator, reported with its name, the symbol name and
 * the frame period and JSON contexts.
 */
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorAnalyticService
    {
        void TrackIndicatorAdded(string indicatorName, string symbolName, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext);
    }
}

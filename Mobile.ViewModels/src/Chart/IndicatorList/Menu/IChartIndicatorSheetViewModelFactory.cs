/*
 * Declares the factory for the indicator sheet. It takes the indicator service with the
 * thread-safe chart, frame period, JSON and symbol contexts.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IChartIndicatorSheetViewModelFactory
    {
        IChartIndicatorSheetViewModel Create(IMainThreadIndicatorService mainThreadIndicatorService, IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext);
    }
}

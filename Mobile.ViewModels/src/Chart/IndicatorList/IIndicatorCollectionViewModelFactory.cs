/*
 * Declares the factory for the indicator collection screen. Each Create call takes the indicator
 * service and the frame period, JSON, symbol and thread-safe chart contexts.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorCollectionViewModelFactory
    {
        IIndicatorCollectionViewModel Create(IMainThreadIndicatorService mainThreadIndicatorService, 
            IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext, IThreadSafeChartContext threadSafeChartContext);
    }
}

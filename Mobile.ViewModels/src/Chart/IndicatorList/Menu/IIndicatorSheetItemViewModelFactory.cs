/*
 * Declares the factory for one recently used indicator item in the sheet. It takes the metadata,
 * the indicator service and the symbol, frame period and JSON contexts. It also takes a
 * thread-safe chart context where the add-indicator item factory takes a close-screen service.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public interface IIndicatorSheetItemViewModelFactory
    {
        IChartRecentlyUsedIndicatorViewModel CreateItemViewModel(IMainThreadIndicatorService mainThreadIndicatorService, IndicatorMetadata metadata,
            ISymbolContext symbolContext, IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext);
    }
}

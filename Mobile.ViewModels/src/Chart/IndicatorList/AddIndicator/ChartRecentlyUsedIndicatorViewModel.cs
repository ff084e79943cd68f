/*
 * A recently used indicator item shown on the chart, sharing the add logic of
 * IndicatorItemViewModelBase. Unlike AddIndicatorItemViewModel it keeps a thread-safe chart
 * context in place of a close-screen service. After an add, it clears the chart's selected sheet
 * rather than closing a screen.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class ChartRecentlyUsedIndicatorViewModel : IndicatorItemViewModelBase, IChartRecentlyUsedIndicatorViewModel
    {
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ChartRecentlyUsedIndicatorViewModel(
            IndicatorMetadata metadata,
            ISymbolContext symbolContext,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            IIndicatorLimitService indicatorLimitService,
            IIndicatorAnalyticService indicatorAnalyticService,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService)
            : base(
                metadata,
                symbolContext,
                mainThreadIndicatorService,
                chartFramePeriodContext,
                chartJsonContext,
                indicatorLimitService,
                indicatorAnalyticService,
                recentlyUsedIndicatorsService)
        {
            _threadSafeChartContext = threadSafeChartContext;
        }

        /// <summary>
        /// Writing null to the selected sheet context clears the current sheet selection; it is the
        /// only state this override touches.
        /// </summary>
        protected override void OnIndicatorAdded()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
        }
    }
}

/*
 * Builds one recently used indicator item for the sheet. The caller passes the indicator metadata,
 * the per-chart indicator service and the contexts. The factory adds its own limit, analytic and
 * recently used services, so every item from one factory shares those three services.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    [Export(InstanceKind.PerResolve, typeof(IIndicatorSheetItemViewModelFactory))]
    public class IndicatorSheetItemViewModelFactory : IIndicatorSheetItemViewModelFactory
    {
        private readonly IIndicatorAnalyticService _indicatorAnalyticService;
        private readonly IIndicatorLimitService _indicatorLimitService;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;

        /// <summary>
        /// The injected services are held for the factory's lifetime and handed unchanged to each
        /// item.
        /// </summary>
        public IndicatorSheetItemViewModelFactory(IIndicatorLimitService indicatorLimitService, IIndicatorAnalyticService indicatorAnalyticService,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService)
        {
            _indicatorLimitService = indicatorLimitService;
            _indicatorAnalyticService = indicatorAnalyticService;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
        }

        public IChartRecentlyUsedIndicatorViewModel CreateItemViewModel(IMainThreadIndicatorService mainThreadIndicatorService,
            IndicatorMetadata metadata, ISymbolContext symbolContext, IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext)
        {
            // The argument order differs from this method's own: metadata comes first, then the
            // symbol context ahead of the indicator service, then the remaining contexts and the
            // three injected services.
            return new ChartRecentlyUsedIndicatorViewModel(metadata, symbolContext, mainThreadIndicatorService, threadSafeChartContext,
                chartFramePeriodContext, chartJsonContext, _indicatorLimitService, _indicatorAnalyticService,
                _recentlyUsedIndicatorsService);
        }
    }
}

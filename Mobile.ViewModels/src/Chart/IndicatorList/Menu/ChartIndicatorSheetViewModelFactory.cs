/*
 * Creates indicator sheet view models by combining per-chart arguments from the caller with
 * services injected into the factory once. The indicator service and the four contexts (chart,
 * frame period, chart JSON and symbol) vary with each call. The recently used service, item
 * factory, navigation service, collection factory and the two screen factories are shared by every
 * sheet this factory creates.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    [Export(InstanceKind.PerResolve, typeof(IChartIndicatorSheetViewModelFactory))]
    public class ChartIndicatorSheetViewModelFactory : IChartIndicatorSheetViewModelFactory
    {
        private readonly IAddIndicatorViewModelFactory _addIndicatorViewModelFactory;
        private readonly IIndicatorCollectionViewModelFactory _indicatorCollectionViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IIndicatorSheetItemViewModelFactory _viewModelFactory;

        /// <summary>
        /// Only stores the services; nothing is resolved or subscribed until Create is called.
        /// </summary>
        public ChartIndicatorSheetViewModelFactory(IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService,
            IIndicatorSheetItemViewModelFactory viewModelFactory, INavigationService navigationService,
            IViewModelCollectionFactory viewModelCollectionFactory, IAddIndicatorViewModelFactory addIndicatorViewModelFactory,
            IIndicatorCollectionViewModelFactory indicatorCollectionViewModelFactory)
        {
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            _viewModelFactory = viewModelFactory;
            _navigationService = navigationService;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _addIndicatorViewModelFactory = addIndicatorViewModelFactory;
            _indicatorCollectionViewModelFactory = indicatorCollectionViewModelFactory;
        }

        public IChartIndicatorSheetViewModel Create(IMainThreadIndicatorService mainThreadIndicatorService,
            IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext, ISymbolContext symbolContext)
        {
            // Each call builds a new sheet. The sheet subscribes to the shared recently used
            // service in its constructor, so every sheet created here must be disposed to detach
            // from that service.
            return new ChartIndicatorSheetViewModel(mainThreadIndicatorService, threadSafeChartContext, chartFramePeriodContext,
                chartJsonContext, symbolContext, _recentlyUsedIndicatorsService, _viewModelFactory, _navigationService,
                _viewModelCollectionFactory, _addIndicatorViewModelFactory, _indicatorCollectionViewModelFactory);
        }
    }
}

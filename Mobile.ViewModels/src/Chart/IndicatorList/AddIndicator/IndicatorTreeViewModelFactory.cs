/*
 * Creates the view models of the add-indicator tree. Item rows get the per-screen contexts from
 * the caller plus the limit, analytics and recently-used services held here, while groups get the
 * relay-command factory. The factory keeps no per-call state, so one instance can build rows for
 * any symbol or screen, and each call returns a new view model.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    /// <summary>
    /// Builds the rows and groups of the add-indicator tree with the shared services injected here.
    /// </summary>
    public class IndicatorTreeViewModelFactory : IIndicatorTreeViewModelFactory
    {
        /// <summary>
        /// Services shared by every row or group built here; only the command factory goes to
        /// groups, the other three only to rows.
        /// </summary>
        private readonly IIndicatorAnalyticService _indicatorAnalyticService;
        private readonly IIndicatorLimitService _indicatorLimitService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;

        /// <summary>
        /// Stores the injected services as given; nothing is checked for null here.
        /// </summary>
        public IndicatorTreeViewModelFactory(IIndicatorLimitService indicatorLimitService, IIndicatorAnalyticService indicatorAnalyticService,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _indicatorLimitService = indicatorLimitService;
            _indicatorAnalyticService = indicatorAnalyticService;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// Caller-supplied contexts are combined with the stored services; the constructor's
        /// argument order differs from this method's, with the main-thread service placed after the
        /// symbol context.
        /// </summary>
        public IIndicatorItemViewModelBase CreateItemViewModel(IMainThreadIndicatorService mainThreadIndicatorService, IndicatorMetadata metadata,
            ISymbolContext symbolContext, ICloseScreenService closeScreenService, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext)
        {
            return new AddIndicatorItemViewModel(metadata, symbolContext, mainThreadIndicatorService, chartFramePeriodContext, chartJsonContext,
                closeScreenService, _indicatorLimitService, _indicatorAnalyticService, _recentlyUsedIndicatorsService);
        }

        /// <summary>
        /// Name, expanded state and items pass through unchanged; only the command factory is
        /// added.
        /// </summary>
        public IAddIndicatorGroupViewModel CreateGroupViewModel(string name, bool isExpanded, IIndicatorItemViewModelBase[] items)
        {
            return new AddIndicatorGroupViewModel(name, isExpanded, items, _mobileRelayCommandFactory);
        }
    }
}

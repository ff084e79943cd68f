/*
 * Creates equity chart view models for either a strategy provider or a follower. The two kinds
 * differ only in the history loader they close over and their starting period. Each chart gets a
 * loader delegate that captures the provider or follower and forwards the chart's period and
 * cancellation token to the matching financial history service. Each chart also receives fresh X
 * and Y axis view models and the shared cancellation token factory. The chart calls the delegate
 * whenever its period changes.
 */
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Equity;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
    /// <summary>
    /// Equity charts over the financial history services: provider charts start at the caller's
    /// period, follower charts at the same default period as the follower ROI chart with axes.
    /// IsLive is the provider's live flag (no source gives one per equity series).
    /// </summary>
    public class EquityChartViewModelFactory : IEquityChartViewModelFactory
    {
        /// <summary>
        /// Composite format with a single placeholder, handed to the Y axis factory for both chart
        /// kinds.
        /// </summary>
        private const string AxisYFormatText = "{0}";

        private readonly IStrategyProviderFinancialHistoryRequestService _strategyProviderFinancialHistoryRequestService;
        private readonly IFollowerFinancialHistoryRequestService _followerFinancialHistoryRequestService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IFactory<IAxisXViewModel> _axisXViewModelFactory;
        private readonly IFactory<string, IAxisYViewModel> _axisYViewModelFactory;

        public EquityChartViewModelFactory(IStrategyProviderFinancialHistoryRequestService strategyProviderFinancialHistoryRequestService,
            IFollowerFinancialHistoryRequestService followerFinancialHistoryRequestService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IAxisXViewModel> axisXViewModelFactory, IFactory<string, IAxisYViewModel> axisYViewModelFactory)
        {
            _strategyProviderFinancialHistoryRequestService = strategyProviderFinancialHistoryRequestService;
            _followerFinancialHistoryRequestService = followerFinancialHistoryRequestService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _axisXViewModelFactory = axisXViewModelFactory;
            _axisYViewModelFactory = axisYViewModelFactory;
        }

        public IEquityChartWithAxesViewModel CreateStrategyProviderEquityChartViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod)
        {
            return new EquityChartWithAxesViewModel(
                (period, cancellationToken) => _strategyProviderFinancialHistoryRequestService.LoadFinancialHistoryAsync(strategyProvider, period, cancellationToken),
                strategyRoiPeriod, strategyProvider.Details?.IsLive == true, _privateCancellationTokenFactory,
                _axisXViewModelFactory.Create(), _axisYViewModelFactory.Create(AxisYFormatText));
        }

        public IEquityChartWithAxesViewModel CreateFollowerEquityChartViewModel(IFollower follower)
        {
            return new EquityChartWithAxesViewModel(
                (period, cancellationToken) => _followerFinancialHistoryRequestService.LoadFinancialHistoryAsync(follower, period, cancellationToken),
                RoiChartConstants.DefaultExtendedRoiChartStatisticPeriod, follower.StrategyProvider?.Details?.IsLive == true, _privateCancellationTokenFactory,
                _axisXViewModelFactory.Create(), _axisYViewModelFactory.Create(AxisYFormatText));
        }
    }
}

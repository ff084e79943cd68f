/*
 * Builds ROI data sources for one strategy provider. It wires the shared RoiDataSource to the
 * provider request service for both loading and readiness, and to the provider's own details for
 * liveness.
 */
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Roi;

namespace Mobile.Infrastructure.Server.Copy.Roi
{
    public class StrategyProviderRoiDataSourceFactory : IStrategyProviderRoiDataSourceFactory
    {
        private readonly IStrategyProvider _strategyProvider;
        private readonly IStrategyProviderTimeWeightedRoiRequestService _roiRequestService;
        private readonly IRoiCalculator _roiCalculator;

        public StrategyProviderRoiDataSourceFactory(IStrategyProvider strategyProvider,
            IStrategyProviderTimeWeightedRoiRequestService roiRequestService, IRoiCalculator roiCalculator)
        {
            _strategyProvider = strategyProvider;
            _roiRequestService = roiRequestService;
            _roiCalculator = roiCalculator;
        }

        public IRoiDataSource Create(StrategyRoiPeriod strategyRoiPeriod)
        {
            // Unlike the follower factory, no end date is passed, so the request service decides
            // the range; IsLive is null while Details is null.
            return new RoiDataSource(strategyRoiPeriod, _roiRequestService, _roiCalculator,
                (period, cancellationToken) => _roiRequestService.LoadRoiAsync(_strategyProvider, period, cancellationToken),
                () => _strategyProvider.Details?.IsLive);
        }
    }
}

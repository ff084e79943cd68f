/*
 * Builds ROI data sources for one follower. It wires the shared RoiDataSource to the follower
 * request service for loading, and to the copied strategy provider's details for liveness.
 */
using System;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Server.Copy.Roi
{
    /// <summary>
    /// The follower's series runs up to now; it is live when the copied strategy is.
    /// </summary>
    public class FollowerRoiDataSourceFactory : IFollowerRoiDataSourceFactory
    {
        private readonly IFollower _follower;
        private readonly IFollowerTimeWeightedRoiRequestService _roiRequestService;
        private readonly IRoiCalculator _roiCalculator;

        public FollowerRoiDataSourceFactory(IFollower follower, IFollowerTimeWeightedRoiRequestService roiRequestService, IRoiCalculator roiCalculator)
        {
            _follower = follower;
            _roiRequestService = roiRequestService;
            _roiCalculator = roiCalculator;
        }

        public IRoiDataSource Create(StrategyRoiPeriod strategyRoiPeriod)
        {
            // The request service also serves as the readiness source. DateTime.UtcNow is read
            // inside the lambda, so each load, including one after a period change, ends at that
            // load's own moment. IsLive is null while the provider or its details are null.
            return new RoiDataSource(strategyRoiPeriod, _roiRequestService, _roiCalculator,
                (period, cancellationToken) => _roiRequestService.LoadRoiAsync(_follower, period, DateTime.UtcNow, cancellationToken),
                () => _follower.StrategyProvider?.Details?.IsLive);
        }
    }
}

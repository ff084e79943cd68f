/*
 * Tracks copy-trading lifecycle analytics. It subscribes to the started, stopped and restarted
 * events of the copying source, and for each one it looks up the follower, reads its strategy
 * provider's details and sends the matching event to the analytic service. Start events carry the
 * deposit passed with the event; stop and restart events carry the follower's current equity from
 * the equity provider. Follower lookup waits for the repository to be ready, and an unknown
 * follower id means no event is tracked. Dispose removes all three subscriptions.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Analytic.Monitors.Copy
{
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyingManagementMonitor))]
    public class CopyingManagementMonitor : ICopyingManagementMonitor, IDisposable
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICopyingManagementEventSource _copyingManagementEventSource;
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly IFollowerRepository _followerRepository;

        public CopyingManagementMonitor(ICopyingManagementEventSource copyingManagementEventSource, IFollowerRepository followerRepository,
            IAnalyticService analyticService, IFollowerEquityProvider followerEquityProvider)
        {
            _copyingManagementEventSource = copyingManagementEventSource;
            _followerRepository = followerRepository;
            _analyticService = analyticService;
            _followerEquityProvider = followerEquityProvider;

            _copyingManagementEventSource.CopyingStarted += OnCopyingStarted;
            _copyingManagementEventSource.CopyingStopped += OnCopyingStopped;
            _copyingManagementEventSource.CopyingRestarted += OnCopyingRestarted;
        }

        /// <summary>
        /// An async void event handler; the deposit comes with the event itself, so no equity
        /// lookup is needed here.
        /// </summary>
        private async void OnCopyingStarted(long followerId, decimal deposit)
        {
            var follower = await GetFollower(followerId);

            if (follower == null)
                return;

            var strategyProvider = follower.StrategyProvider;
            // Details is treated as required through NotNull, because the event cannot be built
            // without the provider's creation time, return, leverage, currency and live flag.
            var strategyProviderDetails = follower.StrategyProvider.Details.NotNull();
            var copyingStopped = new CopyingStartedEvent(strategyProvider.Id, strategyProviderDetails.CreationUtcTime,
                strategyProviderDetails.ProviderAllTimeTwroi,
                strategyProviderDetails.Leverage, strategyProviderDetails.DepositCurrency,
                strategyProviderDetails.IsLive, deposit);

            _analyticService.Track(copyingStopped);
        }

        private async void OnCopyingStopped(long followerId)
        {
            var follower = await GetFollower(followerId);
            if (follower == null)
                return;

            // GetValueOrDefault turns a missing equity into 0, so the stop event is still tracked,
            // with zero equity, rather than skipped.
            var equity = (await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None)).GetValueOrDefault();
            var strategyProvider = follower.StrategyProvider;
            var strategyProviderDetails = follower.StrategyProvider.Details.NotNull();
            var copyingStopped = new CopyingStoppedEvent(strategyProvider.Id,
                strategyProviderDetails.CreationUtcTime, strategyProviderDetails.ProviderAllTimeTwroi,
                strategyProviderDetails.Leverage, strategyProviderDetails.DepositCurrency,
                strategyProviderDetails.IsLive, equity);

            _analyticService.Track(copyingStopped);
        }

        private async void OnCopyingRestarted(long followerId)
        {
            var follower = await GetFollower(followerId);

            if (follower == null)
                return;

            // The same equity rule as in the stop handler applies: a value that is not available
            // is reported as 0.
            var equity = (await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None)).GetValueOrDefault();
            var strategyProvider = follower.StrategyProvider;
            var strategyProviderDetails = follower.StrategyProvider.Details.NotNull();
            var copyingRestarted = new CopyingRestartedEvent(strategyProvider.Id, strategyProviderDetails.CreationUtcTime,
                strategyProviderDetails.ProviderAllTimeTwroi,
                strategyProviderDetails.Leverage, strategyProviderDetails.DepositCurrency,
                strategyProviderDetails.IsLive, equity);

            _analyticService.Track(copyingRestarted);
        }

        private async Task<IFollower?> GetFollower(long followerId)
        {
            // Awaiting ReadyAsync makes sure Followers is populated before the search, so an event
            // fired during startup can still find its follower.
            await _followerRepository.ReadyAsync(PublicCancellationToken.None);

            // SingleOrDefault returns null when no follower matches and throws if two followers
            // share the id.
            return _followerRepository.Followers.SingleOrDefault(f => f.Id == followerId);
        }

        public void Dispose()
        {
            _copyingManagementEventSource.CopyingStarted -= OnCopyingStarted;
            _copyingManagementEventSource.CopyingStopped -= OnCopyingStopped;
            _copyingManagementEventSource.CopyingRestarted -= OnCopyingRestarted;
        }
    }
}

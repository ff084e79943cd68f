/*
 * Keeps an in-memory follower collection in step with the loading service. Every readiness change
 * of the service cancels the running load. When the service is ready, the full list is fetched
 * again, it replaces the collection, this repository becomes ready and the copy request status
 * service is told that followers are loaded. Between loads, the created, updated and deleted
 * events patch single items. TryGetAsync waits for this readiness before it searches. Dispose
 * unsubscribes from all four events and cancels any pending load.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    /// <summary>
    /// The user's followers: loaded whenever the loading service becomes ready, then kept current
    /// from its created, updated and deleted notifications. Ready once a load has succeeded.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(IFollowerRepository))]
    public class FollowerRepository : ReadyStatusProviderBase, IFollowerRepository, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FollowerRepository));
        /// <summary>
        /// Built for ThreadKind.Main and handed out directly through Followers, so subscribers see
        /// every Clear, Add and Remove done here.
        /// </summary>
        private readonly RepositoryItemsCollection<IFollower> _followers = new RepositoryItemsCollection<IFollower>(ThreadKind.Main);
        private readonly IFollowersLoadingService _followersLoadingService;
        private readonly Mobile.Domain.Copy.ICopyAvailableRequestsStatusService _availableRequestsStatusService;
        /// <summary>
        /// Replaced at each ready-triggered load. Cancelling the previous instance makes an older
        /// load see IsCanceled after its await and drop its result.
        /// </summary>
        private PrivateCancellationToken _loadCancellationToken = new PrivateCancellationToken();

        public FollowerRepository(IFollowersLoadingService followersLoadingService,
            Mobile.Domain.Copy.ICopyAvailableRequestsStatusService availableRequestsStatusService)
        {
            _availableRequestsStatusService = availableRequestsStatusService;
            _followersLoadingService = followersLoadingService;
            _followersLoadingService.IsReadyChanged += OnLoadingServiceIsReadyChanged;
            _followersLoadingService.FollowerCreated += AddOrReplace;
            _followersLoadingService.FollowerUpdated += AddOrUpdate;
            _followersLoadingService.FollowerDeleted += Remove;
            // Called once here, so a service that is already ready starts a load at construction
            // instead of waiting for the next readiness change.
            OnLoadingServiceIsReadyChanged();
        }

        public IRepositoryItems<IFollower> Followers => _followers;

        public async Task<IFollower> TryGetAsync(long id)
        {
            // Waits for this repository's own readiness, which only a successful load sets, and
            // returns null when no follower has the id.
            await this.ReadyAsync();
            return _followers.FirstOrDefault(follower => follower.Id == id);
        }

        public void Dispose()
        {
            _followersLoadingService.IsReadyChanged -= OnLoadingServiceIsReadyChanged;
            _followersLoadingService.FollowerCreated -= AddOrReplace;
            _followersLoadingService.FollowerUpdated -= AddOrUpdate;
            _followersLoadingService.FollowerDeleted -= Remove;
            _loadCancellationToken.Cancel();
        }

        private async void OnLoadingServiceIsReadyChanged()
        {
            // Cancels first in both branches, so a load started under an earlier ready state can
            // never overwrite the collection afterwards.
            _loadCancellationToken.Cancel();
            if (!_followersLoadingService.IsReady)
            {
                // The items already held stay in the collection; only the ready flag drops.
                IsReady = false;
                return;
            }

            _loadCancellationToken = new PrivateCancellationToken();
            var cancellationToken = _loadCancellationToken.PublicToken;
            try
            {
                var followers = await _followersLoadingService.LoadFollowers(cancellationToken);
                // Checked after the await because another readiness change may have cancelled this
                // load while it was in flight.
                if (cancellationToken.IsCanceled)
                    return;

                // A failed load leaves the old items and the current IsReady value untouched, so a
                // repository that was not ready stays not ready.
                if (followers == null)
                {
                    _logger.Warn("Followers could not be loaded");
                    return;
                }

                // The collection is cleared and refilled rather than merged, so followers missing
                // from the new list disappear.
                _followers.Clear();
                _followers.AddRange(followers);
                IsReady = true;
                _availableRequestsStatusService.SetFollowersLoaded();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Removing by id first keeps one item per id. For example, a created event for id 5 that
        /// is already held drops the old item and appends the new one at the end.
        /// </summary>
        private void AddOrReplace(IFollower follower)
        {
            Remove(follower.Id);
            _followers.Add(follower);
        }

        /// <summary>The follower already held takes the new state, so the screens that show it follow.</summary>
        private void AddOrUpdate(IFollower follower)
        {
            // Only a concrete Follower is updated in place. An item of any other IFollower type
            // with the same id, or a missing id, goes through AddOrReplace instead.
            if (_followers.FirstOrDefault(existing => existing.Id == follower.Id) is Follower existing)
                existing.Update(follower);
            else
                AddOrReplace(follower);
        }

        private void Remove(long followerId)
        {
            // Removes the first item with this id; an unknown id does nothing.
            var existing = _followers.FirstOrDefault(follower => follower.Id == followerId);
            if (existing != null)
                _followers.Remove(existing);
        }
    }
}

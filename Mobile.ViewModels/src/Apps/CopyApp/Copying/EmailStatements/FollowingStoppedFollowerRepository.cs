/*
 * Filtered view over the shared follower repository that keeps only followers with a stopped
 * status, forwarding readiness and its events to that repository.
 */
using System;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public class FollowingStoppedFollowerRepository : IFollowingStoppedFollowerRepository
    {
        private readonly IFollowerRepository _followerRepository;

        public FollowingStoppedFollowerRepository(IFollowerRepository followerRepository,
                                                  IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
        {
            _followerRepository = followerRepository;
            // Reuses the started repository's IsStopped as it is, so the two views are exact
            // complements. For example, a Closed follower appears here and never in the started
            // view.
            Followers = filteredRepositoryItemsCollectionFactory.Create(followerRepository.Followers,
                new RepositoryItemsRelayFilter<IFollower>(follower => FollowingStartedFollowerRepository.IsStopped(follower.FollowerStatus)));
        }

        public IRepositoryItems<IFollower> Followers { get; }

        /// <summary>
        /// No separate readiness is kept; both filtered views report the same state as the source
        /// repository.
        /// </summary>
        public bool IsReady => _followerRepository.IsReady;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _followerRepository.IsReadyChangedEvent;

        public event Action Ready { add => _followerRepository.Ready += value; remove => _followerRepository.Ready -= value; }

        public event Action NotReady { add => _followerRepository.NotReady += value; remove => _followerRepository.NotReady -= value; }

        public event Action IsReadyChanged { add => _followerRepository.IsReadyChanged += value; remove => _followerRepository.IsReadyChanged -= value; }
    }
}

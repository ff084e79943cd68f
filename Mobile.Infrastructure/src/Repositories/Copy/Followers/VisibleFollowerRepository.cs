/*
 * Exposes a filtered view of the follower repository's collection that leaves out followers whose
 * status is Closed. The view is recomputed on each change of the source. Readiness is passed
 * through from the follower repository.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    /// <summary>
    /// The followers without the closed ones, re-filtered whenever the followers change. Ready
    /// together with the follower repository.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(IVisibleFollowerRepository))]
    public class VisibleFollowerRepository : ReadyStatusWrapper, IVisibleFollowerRepository
    {
        private readonly IFilteredRepositoryItemsCollection<IFollower> _followers;
        private readonly IFollowerRepository _followerRepository;

        public VisibleFollowerRepository(IFollowerRepository followerRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(followerRepository)
        {
            _followerRepository = followerRepository;
            // The predicate is checked on each refresh, so a follower updated in place to Closed
            // leaves the view at the next Changed.
            _followers = filteredRepositoryItemsCollectionFactory.Create(followerRepository.Followers,
                new RepositoryItemsRelayFilter<IFollower>(follower => follower.FollowerStatus != FollowerStatus.Closed));
            // Without this hook the view would keep its first filtering result.
            _followerRepository.Followers.Changed += _followers.Refresh;
        }

        public IRepositoryItems<IFollower> Followers => _followers;

        public override void Dispose()
        {
            // The handler is detached before the view is disposed, so a late Changed cannot
            // refresh a disposed view.
            _followerRepository.Followers.Changed -= _followers.Refresh;
            _followers.Dispose();
            base.Dispose();
        }
    }
}

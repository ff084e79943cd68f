/*
 * Holds the current follower for a details screen and fetches it again by id whenever the follower
 * repository becomes ready. Updated events from the follower and its strategy provider are
 * forwarded as FollowerOrStrategyUpdated, and swapping in a new follower raises FollowerChanged.
 * Dispose removes the handlers on the current follower, strategy provider and repository.
 */
using Core.Tools.Cancellation;
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context
{
    public class FollowerContext : IFollowerContext
    {
        /// <summary>
        /// The id is captured at construction and used for every later lookup, so the context stays
        /// on the same follower across repository reloads.
        /// </summary>
        private readonly long _followerId;

        private readonly IFollowerRepository _followerRepository;
        private IFollower _follower;
        private IStrategyProvider _strategyProvider;

        public FollowerContext(IFollower follower, IFollowerRepository followerRepository)
        {
            _followerId = follower.Id;
            Follower = follower;
            _followerRepository = followerRepository;
            _followerRepository.IsReadyChanged += OnFollowerRepositoryIsReadyChanged;
        }

        public IFollower Follower
        {
            get => _follower;
            private set
            {
                // For the same instance there is no resubscription and no FollowerChanged event.
                if (_follower == value) return;

                if (_follower != null)
                    _follower.Updated -= FollowerOnUpdated;
                if (_strategyProvider != null)
                    _strategyProvider.Updated -= FollowerOnUpdated;

                _follower = value;
                // The new follower must not be null, because its StrategyProvider is read and both
                // objects get handlers straight away.
                _strategyProvider = _follower.StrategyProvider;

                _follower.Updated += FollowerOnUpdated;
                _strategyProvider.Updated += FollowerOnUpdated;

                FollowerChanged.Raise();
            }
        }

        public event Action FollowerChanged;
        public event Action FollowerOrStrategyUpdated;

        private void FollowerOnUpdated()
        {
            FollowerOrStrategyUpdated.Raise();
        }

        private async void OnFollowerRepositoryIsReadyChanged()
        {
            if (_followerRepository.IsNotReady()) return;

            var newFollower = await _followerRepository.TryGetAsync(_followerId).HandleCancellation();
            // If the follower is missing after a reload, the old instance stays in place.
            if (newFollower == null) return;

            Follower = newFollower;
        }


        public void Dispose()
        {
            _follower.Updated -= FollowerOnUpdated;
            _strategyProvider.Updated -= FollowerOnUpdated;
            _followerRepository.IsReadyChanged -= OnFollowerRepositoryIsReadyChanged;
        }
    }
}

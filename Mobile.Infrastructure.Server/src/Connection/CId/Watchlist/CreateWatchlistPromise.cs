/*
 * Turns a cloud create result into a promise for the matching watchlist model, waiting if needed
 * until the repository holds a watchlist with the given key. A failed create completes the promise
 * at once with a failure. A successful create completes it right away when the key is already
 * present, or otherwise on the first Watchlists.Changed that brings the key in. The Changed
 * handler is removed once completion succeeds, and again in Cleanup.
 */
using System.Linq;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// Completes with the new watchlist once the cloud has accepted it and the repository holds
    /// it; fails when the cloud refuses it.
    /// </summary>
    public sealed class CreateWatchlistPromise : Promise<ValuePromiseResult<IDynamicWatchlistModel>>
    {
        private readonly string _key;
        private readonly ICloudWatchlistRepository _cloudWatchlistRepository;

        public CreateWatchlistPromise(IPromise<ServerResult<CIdCloudObjectVersion>> createPromise, string key,
            ICloudWatchlistRepository cloudWatchlistRepository)
        {
            _key = key;
            _cloudWatchlistRepository = cloudWatchlistRepository;
            // The subscription comes last, so the key and repository are set before
            // OnCreateCompleted can run.
            createPromise.OnCompleted(OnCreateCompleted);
        }

        private void OnCreateCompleted(ServerResult<CIdCloudObjectVersion> result)
        {
            if (!result.Succeed)
            {
                RaiseCompleted(ValuePromiseResult.Fail<IDynamicWatchlistModel>());
                return;
            }

            // When the key is not present yet, completion waits for the repository's next change
            // notifications.
            if (!TryComplete())
            {
                _cloudWatchlistRepository.Watchlists.Changed += OnWatchlistsChanged;
            }
        }

        private void OnWatchlistsChanged()
        {
            if (TryComplete())
            {
                _cloudWatchlistRepository.Watchlists.Changed -= OnWatchlistsChanged;
            }
        }

        private bool TryComplete()
        {
            var watchlist = _cloudWatchlistRepository.Watchlists.FirstOrDefault(model => model.Key == _key);
            // This returns true whenever the key is present, even if the promise had already
            // completed, so OnWatchlistsChanged still unsubscribes; the IsCompleted check keeps
            // completion from being raised twice.
            if (watchlist == null || IsCompleted)
            {
                return watchlist != null;
            }

            RaiseCompleted(ValuePromiseResult.Success(watchlist));
            return true;
        }

        protected override void Cleanup()
        {
            _cloudWatchlistRepository.Watchlists.Changed -= OnWatchlistsChanged;
            base.Cleanup();
        }
    }
}

/*
 * Coordinates bonus loads against IBonusTransactionItemSource. A change in the source's readiness
 * either starts a load or resets the container, Refresh starts a load on demand, and each load's
 * completion replaces the dictionary contents as a whole. Only the latest CancellationTokenSource
 * is kept, so a new load or a loss of readiness cancels the one before it.
 */
namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    using System;
    using System.Linq;
    using System.Threading;
    using Core.Tools.Threading;
    using Domain.Application.Ready;
    using Domain.Bonuses;
    using Domain.Promises;
    using Domain.Repositories.Collections;
    using Domain.Repositories.Collections.Dictionary;

    /// <summary>
    /// The loaded bonus history of the current account: loaded each time the item source becomes
    /// ready and again on Refresh; ready once a load succeeded, loading while one runs. A load
    /// still running when the next starts is cancelled. A reload raises Received for each entry the
    /// previous load did not have.
    /// </summary>
    public sealed class BonusRepositoryItemsContainer : ReadyStatusProviderBase, IBonusRepositoryItemsContainer
    {
        private readonly IBonusTransactionItemSource _itemSource;
        private readonly RepositoryDomainObjectsDictionary<IBonusTransaction> _items =
            new RepositoryDomainObjectsDictionary<IBonusTransaction>();
        private CancellationTokenSource _loadCancellation;
        private bool _isLoading;

        public BonusRepositoryItemsContainer(IBonusTransactionItemSource itemSource) : base(ThreadKind.Main)
        {
            _itemSource = itemSource;
            _itemSource.IsReadyChanged += OnItemSourceIsReadyChanged;
            // This runs once here so that a source that is already ready starts loading at
            // construction, while one that is not ready leaves the container empty and not ready.
            OnItemSourceIsReadyChanged();
        }

        public IRepositoryItems<IBonusTransaction> Items => _items;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                if (_isLoading == value)
                    return;
                _isLoading = value;
                IsLoadingChanged?.Invoke();
            }
        }

        public event Action IsLoadingChanged;

        public event Action<IBonusTransaction> Received;

        public IBonusTransaction TryGetItemById(long itemId)
        {
            return _items.TryGetValue(itemId, out var item) ? item : null;
        }

        public void Refresh()
        {
            if (_itemSource.IsReady)
            {
                Load();
            }
        }

        private void OnItemSourceIsReadyChanged()
        {
            if (_itemSource.IsReady)
            {
                Load();
                return;
            }

            // The source stopped being ready: a running load is cancelled and everything loaded is
            // dropped, so the next ready state starts from an empty, not-ready container.
            _loadCancellation?.Cancel();
            IsLoading = false;
            IsReady = false;
            _items.Clear();
        }

        private void Load()
        {
            _loadCancellation?.Cancel();
            _loadCancellation = new CancellationTokenSource();
            IsLoading = true;
            _itemSource.LoadAsync(_loadCancellation.Token).OnCompleted(result =>
            {
                IsLoading = false;
                // A failed or cancelled load leaves the previous items and the ready state
                // unchanged.
                if (!result.Succeed)
                    return;

                var wasLoaded = IsReady;
                // Ids are captured before clearing because the comparison below needs the contents
                // of the previous load.
                var known = _items.Select(item => item.Id).ToHashSet();
                _items.Clear();
                _items.AddRange(result.Value);
                IsReady = true;

                // The first successful load raises no Received, since every entry in it would
                // count as new.
                if (!wasLoaded)
                    return;

                // Example: the previous load held ids 1 and 2 and this one holds 2 and 3; Received
                // fires for 3 only, and 1 disappears without an event.
                foreach (var item in result.Value.Where(item => !known.Contains(item.Id)))
                {
                    Received?.Invoke(item);
                }
            });
        }

        public void Dispose()
        {
            _loadCancellation?.Cancel();
            _itemSource.IsReadyChanged -= OnItemSourceIsReadyChanged;
        }
    }
}

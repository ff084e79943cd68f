/*
 * Tracks one repository item by id and keeps a live reference to it as the repository changes. On
 * every repository readiness change or item change it finds the item again and moves its Updated
 * subscription to the object now found. ItemReplaced fires only when a different object, or null,
 * is now tracked, while ItemUpdatedOrReplaced fires both for replacements and for in-place
 * updates. After Dispose, change notices are ignored.
 */
using System;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.Domain.Repositories
{
    public sealed class RepositoryItemProvider<T> : IRepositoryItemProvider<T> where T : class, IRepositoryItemWithId
    {
        private readonly IItemsRepository<T> _repository;
        private long _itemId;
        private T _item;
        private bool _disposed;

        public RepositoryItemProvider(long itemId, IItemsRepository<T> repository)
        {
            _itemId = itemId;
            _repository = repository;
            _repository.IsReadyChanged += OnRepositoryIsReadyChanged;
            _repository.RepositoryItems.Changed += OnRepositoryItemsChanged;
            // Resolves the item up front so that Item is valid before any event fires; no events
            // are raised here.
            SetItem(FindItem());
        }

        public long ItemId
        {
            get => _itemId;
            set
            {
                if (_itemId == value)
                    return;

                _itemId = value;
                // A new id reruns the lookup, which raises ItemReplaced if a different object now
                // matches.
                OnRepositoryItemsChanged();
            }
        }

        public T Item => _item;

        public bool IsReady => _repository.IsReady;

        public event Action ItemUpdatedOrReplaced;

        public event Action ItemReplaced;

        public event Action IsReadyChanged;

        public event Action Ready;

        public event Action NotReady;

        private T FindItem()
        {
            // While the repository is not ready this resolves to null even when the id exists, and
            // if ids repeat the first match wins.
            return _repository.IsReady ? _repository.RepositoryItems.FirstOrDefault(item => item.Id == _itemId) : null;
        }

        /// <summary>Returns whether the tracked object was replaced.</summary>
        private bool SetItem(T item)
        {
            // The same object needs no rewiring, and returning false keeps the replacement events
            // from firing.
            if (ReferenceEquals(_item, item))
                return false;

            if (_item != null)
                _item.Updated -= OnItemUpdated;

            _item = item;

            if (_item != null)
                _item.Updated += OnItemUpdated;

            return true;
        }

        private void OnItemUpdated()
        {
            ItemUpdatedOrReplaced.Raise();
        }

        private void OnRepositoryItemsChanged()
        {
            if (_disposed)
                return;

            if (SetItem(FindItem()))
            {
                ItemReplaced.Raise();
                ItemUpdatedOrReplaced.Raise();
            }
        }

        private void OnRepositoryIsReadyChanged()
        {
            // The item is resolved again before the readiness events fire, so handlers see an Item
            // that matches the new state.
            OnRepositoryItemsChanged();
            (IsReady ? Ready : NotReady).Raise();
            IsReadyChanged.Raise();
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            // The flag is set first so that any change notice arriving during teardown returns
            // early.
            _disposed = true;
            _repository.IsReadyChanged -= OnRepositoryIsReadyChanged;
            _repository.RepositoryItems.Changed -= OnRepositoryItemsChanged;
            // Unhooks the item's Updated handler without raising ItemReplaced.
            SetItem(null);
        }
    }
}

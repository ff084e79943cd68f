/*
 * Projects every item of a source collection through a selector and exposes the projected values
 * as a collection that follows the source. A dictionary from source item to projected value caches
 * selector results. On each source event SyncState rebuilds that dictionary from the source,
 * reusing cached values so the selector runs only for items it has not seen. Source events are
 * translated into the same events over projected values, and Dispose detaches from the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Annotations;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Repositories.Collections
{
    public class SelectedRepositoryItemsCollection<T, TProperty> : ISelectedRepositoryItemsCollection<T, TProperty>
    {
        /// <summary>
        /// Cache of selector results keyed by source item; its key set mirrors the source as of the
        /// last SyncState.
        /// </summary>
        private readonly Dictionary<T, TProperty> _selectedItemsPairs;
        private readonly Func<T, TProperty> _selector;
        private readonly IRepositoryItems<T> _sourceItems;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SelectedRepositoryItemsCollection");
        private readonly Event<IRepositoryItemsChangedEventListener> _changedEvents = new Event<IRepositoryItemsChangedEventListener>();
        private readonly Event<IRepositoryItemsEventsListener<TProperty>> _itemsEvents = new Event<IRepositoryItemsEventsListener<TProperty>>();

        public SelectedRepositoryItemsCollection([NotNull] IRepositoryItems<T> sourceItems, [NotNull] Func<T, TProperty> selector)
        {
            _selectedItemsPairs = new Dictionary<T, TProperty>();
            _sourceItems = sourceItems;
            _selector = selector;
            SyncState();

            _sourceItems.Cleared += OnCleared;
            _sourceItems.Changed += OnChanged;
            _sourceItems.ItemsAdded += OnItemsAdded;
            _sourceItems.ItemsRemoved += OnItemsRemoved;
        }

        /// <summary>
        /// Forces a fresh selector call for one item by dropping its cached value before syncing,
        /// then reports the old value removed, the new value added, and a change; an item missing
        /// from the cache is only logged.
        /// </summary>
        public void Invalidate(T item)
        {
            if (_selectedItemsPairs.TryGetValue(item, out var oldSelectedItem))
            {
                _selectedItemsPairs.Remove(item);
                SyncState();

                RaiseItemsRemoved(oldSelectedItem.AsArray().AsReadOnlyCollection());
                RaiseItemsAdded(_selectedItemsPairs[item].AsArray().AsReadOnlyCollection());
                RaiseChanged();
                return;
            }
            _logger.Warn("item was not invalidated, possibly it is filtered");
        }

        public IEnumerator<TProperty> GetEnumerator()
        {
            return _selectedItemsPairs.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Number of source items at the last sync, not read live from the source.
        /// </summary>
        public int Count => _selectedItemsPairs.Values.Count;
        public IEvent<IRepositoryItemsEventsListener<TProperty>> ItemsEvents => _itemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _changedEvents;

        public event RepositoryItemsAddedEventHandler<TProperty> ItemsAdded;

        public event RepositoryItemsRemovedEventHandler<TProperty> ItemsRemoved;

        public event Action Cleared;

        public event Action Changed;
        
        private void OnItemsAdded(IReadOnlyCollection<T> newItems)
        {
            SyncState();

            // Syncing comes first here so the new items already have values; those values are
            // picked by keeping cache pairs whose key is among the added items.
            var newSelectedItems = _selectedItemsPairs.Where(pair => newItems.Contains(pair.Key)).Select(pair => pair.Value).AsReadOnlyCollection();
            RaiseItemsAdded(newSelectedItems);
        }

        private void RaiseItemsAdded(IReadOnlyCollection<TProperty> newSelectedItems)
        {
            ItemsAdded?.Invoke(newSelectedItems);
            _itemsEvents.ForEachListener(listener => listener.OnItemsAdded(newSelectedItems));
        }

        private void OnItemsRemoved(IReadOnlyCollection<T> removedItems)
        {
            // Values are collected before syncing because SyncState drops the keys of removed
            // items and with them their cached values.
            var removedSelectedItems = _selectedItemsPairs.Where(pair => removedItems.Contains(pair.Key)).Select(pair => pair.Value).AsReadOnlyCollection();
            SyncState();

            RaiseItemsRemoved(removedSelectedItems);
        }

        private void RaiseItemsRemoved(IReadOnlyCollection<TProperty> removedSelectedItems)
        {
            ItemsRemoved?.Invoke(removedSelectedItems);
            _itemsEvents.ForEachListener(listener => listener.OnItemsRemoved(removedSelectedItems));
        }

        private void OnChanged()
        {
            SyncState();
            RaiseChanged();
        }

        private void RaiseChanged()
        {
            Changed.Raise();
            _changedEvents.ForEachListener(listener => listener.OnCollectionChanged());
        }

        private void OnCleared()
        {
            SyncState();
            Cleared.Raise();
            _itemsEvents.ForEachListener(listener => listener.OnCollectionCleared());
        }

        private void SyncState()
        {
            // ToDictionary throws if the source yields the same item twice or a null item, so the
            // source must hold distinct non-null items.
            var newPairs = _sourceItems.ToDictionary(item => item,
                                                     item => _selectedItemsPairs.TryGetValue(item, out var selectedAlready)
                                                                 ? selectedAlready
                                                                 : _selector(item));

            // The rebuilt pairs replace the cache only after the selector has run for all items,
            // since the lookup above reads the old cache.
            _selectedItemsPairs.Clear();
            _selectedItemsPairs.AddRange(newPairs);
        }

        /// <summary>
        /// Removes the four handlers added in the constructor; until then the source's events keep
        /// a reference to this object.
        /// </summary>
        public void Dispose()
        {
            _sourceItems.Cleared -= OnCleared;
            _sourceItems.Changed -= OnChanged;
            _sourceItems.ItemsAdded -= OnItemsAdded;
            _sourceItems.ItemsRemoved -= OnItemsRemoved;
        }
    }
}

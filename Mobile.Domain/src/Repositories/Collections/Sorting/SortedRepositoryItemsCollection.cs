/*
 * Presents the items of a source collection in the order given by a comparer. A SortedList keyed
 * and valued by the item itself is filled from the source at construction and kept in step by
 * listening to the source's ItemsEvents. Count and all events are forwarded to the source, so
 * subscribers here receive the source's unsorted notifications. Dispose removes the listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mobile.Domain.Application.Events;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Repositories.Collections.Sorting
{
    public sealed class SortedRepositoryItemsCollection<T> : 
                                     MemoryTrackingObject,
                                     ISortedRepositoryItemsCollection<T>,
                                     IRepositoryItemsEventsListener<T>
        {
        private readonly SortedList<T, T> _internalCollection;
        private readonly IRepositoryItems<T> _sourceItems;

        public SortedRepositoryItemsCollection(IRepositoryItems<T> sourceItems, IComparer<T> comparer)
        {
            _sourceItems = sourceItems;
            // SortedList rejects duplicate keys, so two items the comparer ranks equal make Add
            // throw, here or in OnItemsAdded.
            _internalCollection = new SortedList<T, T>(comparer);

            foreach (var item in sourceItems)
            {
                _internalCollection.Add(item, item);
            }
            _sourceItems.ItemsEvents.AddListener(this, true);
        }

        void IRepositoryItemsEventsListener<T>.OnCollectionCleared()
        {
            _internalCollection.Clear();
        }

        void IRepositoryItemsEventsListener<T>.OnItemsAdded(IReadOnlyCollection<T> items)
        {
            foreach (var item in items)
            {
                _internalCollection.Add(item, item);
            }
        }

        void IRepositoryItemsEventsListener<T>.OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            foreach (var item in items)
            {
                _internalCollection.Remove(item);
            }
        }

        /// <summary>
        /// A SortedList places an entry only when it is added, so after something changes an item's
        /// ordering the caller must call this to move it; the lookup is a linear scan by value
        /// equality, and unknown items are ignored.
        /// </summary>
        public void UpdateSorting(T item)
        {
            var index = _internalCollection.IndexOfValue(item);

            if (index == -1)
            {
                return;
            }

            _internalCollection.RemoveAt(index);
            _internalCollection.Add(item, item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _internalCollection.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Read from the source rather than from the sorted list.
        /// </summary>
        public int Count => _sourceItems.Count;
        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _sourceItems.ItemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _sourceItems.ChangedEvent;

        /// <summary>
        /// Subscriptions go straight to the source's event, so handlers are attached there and
        /// receive the source's arguments.
        /// </summary>
        public event Action Cleared
        {
            add
            {
                _sourceItems.Cleared += value;
            }
            remove
            {
                _sourceItems.Cleared -= value;
            }
        }

        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add
            {
                _sourceItems.ItemsAdded += value;
            }
            remove
            {
                _sourceItems.ItemsAdded -= value;
            }
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add
            {
                _sourceItems.ItemsRemoved += value;
            }
            remove
            {
                _sourceItems.ItemsRemoved -= value;
            }
        }

        public event Action Changed
        {
            add
            {
                _sourceItems.Changed += value;
            }
            remove
            {
                _sourceItems.Changed -= value;
            }
        }

        public void Dispose()
        {
            _sourceItems.ItemsEvents.RemoveListener(this);
        }
    }
}

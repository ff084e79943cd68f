/*
 * Keeps a distinct view of a source collection by counting copies per item. Source additions,
 * removals and clears arrive through the listener methods; the counts decide which items really
 * enter or leave, and the internal collection stores them. All events and enumeration are
 * forwarded to the internal collection, so subscribers see only distinct changes.
 * RepositoryItemsAddedListener is a one-shot subscriber to a collection's ItemsAdded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Repositories.Collections
{
    /// <summary>
    /// The items of a source collection without repeats: an item shows once however often the source
    /// holds it, and leaves when the source holds it no more.
    /// </summary>
    public class DistinctRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItems<T> _sourceItems;
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        /// <summary>
        /// Holds the number of copies of each item in the source. An item is in the internal
        /// collection exactly while it has an entry here.
        /// </summary>
        private readonly Dictionary<T, int> _counts = new Dictionary<T, int>();

        public DistinctRepositoryItemsCollection(IRepositoryItems<T> sourceItems, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;
            _internalCollection = repositoryItemsCollectionFactory.Create<T>();
            _sourceItems.ItemsEvents.AddListener(this, true);
            // The source's current items are counted once at construction, after the listener is
            // attached.
            Add(_sourceItems.ToArray());
        }

        public int Count => _internalCollection.Count;

        public event Action Cleared
        {
            add => _internalCollection.Cleared += value;
            remove => _internalCollection.Cleared -= value;
        }

        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add => _internalCollection.ItemsAdded += value;
            remove => _internalCollection.ItemsAdded -= value;
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add => _internalCollection.ItemsRemoved += value;
            remove => _internalCollection.ItemsRemoved -= value;
        }

        public event Action Changed
        {
            add => _internalCollection.Changed += value;
            remove => _internalCollection.Changed -= value;
        }

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _internalCollection.ItemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _internalCollection.ChangedEvent;

        public IEnumerator<T> GetEnumerator() => _internalCollection.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        void IRepositoryItemsEventsListener<T>.OnCollectionCleared()
        {
            // The counts are cleared together with the collection, so a later add starts from
            // zero.
            _counts.Clear();
            _internalCollection.Clear();
        }

        void IRepositoryItemsEventsListener<T>.OnItemsAdded(IReadOnlyCollection<T> items) => Add(items);

        void IRepositoryItemsEventsListener<T>.OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            var gone = new List<T>();
            foreach (var item in items)
            {
                // Items never counted are skipped, so removing an unknown item changes nothing.
                if (!_counts.TryGetValue(item, out var count))
                    continue;

                // Example: the source holds A twice, so its count is 2. One removal leaves count 1
                // and A stays; the next removal drops A from the collection.
                if (count > 1)
                {
                    _counts[item] = count - 1;
                    continue;
                }

                _counts.Remove(item);
                gone.Add(item);
            }

            // Every item that left goes out in one RemoveRange, which is skipped when no item
            // left.
            if (gone.Count > 0)
                _internalCollection.RemoveRange(gone);
        }

        public void Dispose()
        {
            // Only detaches from the source; the internal collection and the counts stay as they
            // were.
            _sourceItems.ItemsEvents.RemoveListener(this);
        }

        private void Add(IEnumerable<T> items)
        {
            var added = new List<T>();
            foreach (var item in items)
            {
                // A missing key leaves count at zero, so the first copy marks the item as added.
                // Example: adding A, A, B to an empty view gives counts A 2 and B 1, and adds A
                // and B once each.
                _counts.TryGetValue(item, out var count);
                _counts[item] = count + 1;
                if (count == 0)
                    added.Add(item);
            }

            if (added.Count > 0)
                _internalCollection.AddRange(added);
        }
    }

    /// <summary>
    /// Runs the action once, on the next items added to the collection; disposing it first cancels it.
    /// </summary>
    public class RepositoryItemsAddedListener<T> : IDisposable
    {
        private readonly IRepositoryItems<T> _repositoryItems;
        private readonly Action<IEnumerable<T>> _action;

        public RepositoryItemsAddedListener(IRepositoryItems<T> repositoryItems, Action<IEnumerable<T>> action)
        {
            _repositoryItems = repositoryItems;
            _action = action;
            _repositoryItems.ItemsAdded += OnItemsAdded;
        }

        public void Dispose()
        {
            _repositoryItems.ItemsAdded -= OnItemsAdded;
        }

        private void OnItemsAdded(IReadOnlyCollection<T> items)
        {
            // Unsubscribes before the action runs, so items added by the action itself do not run
            // it again. A throwing action still leaves the listener detached.
            Dispose();
            _action(items);
        }
    }
}

/*
 * Maintains a live subset of a source collection that holds only the items the filter accepts. The
 * constructor subscribes to the filter's Changed event and to the source's item events, then
 * copies the currently matching items into an internal collection obtained from the factory.
 * Source additions are filtered before being forwarded, source removals and clears are forwarded
 * unfiltered, and a filter change runs a full Refresh. Enumeration, Count and every event are
 * delegated to the internal collection, so subscribers see only changes to the subset. Dispose
 * detaches from both the source and the filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Equality;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Repositories.Collections.Filtering
{
    public class FilteredRepositoryItemsCollection<T> : MemoryTrackingObject, IFilteredRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItemsFilter<T> _filter;

        /// <summary>
        /// Holds the matching items; every read and every event this class exposes comes from it.
        /// </summary>
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        private readonly IRepositoryItems<T> _sourceItems;

        public FilteredRepositoryItemsCollection(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;
            _filter = filter;
            _internalCollection = repositoryItemsCollectionFactory.Create<T>();
            _filter.Changed += OnFilterChanged;
            _sourceItems.ItemsEvents.AddListener(this, true);
            InitializeInternalCollection();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _internalCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public event Action Cleared
        {
            add => _internalCollection.Cleared += value;
            remove => _internalCollection.Cleared -= value;
        }

        public int Count => _internalCollection.Count;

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

        /// <summary>
        /// Reconciles the whole subset: first drops held items that no longer match, then adds
        /// matching source items not yet held.
        /// </summary>
        public void Refresh()
        {
            using (SystemTrace.Measure())
            {
                RemoveNotMatchedItems();
                AddNewItems();
            }
            
        }

        public bool Contains(T value)
        {
            return _internalCollection.Contains(value);
        }

        /// <summary>
        /// Re-evaluates one item: a held item that no longer matches is removed, and an absent item
        /// that matches is added. It does not check that the item belongs to the source.
        /// </summary>
        public void Refresh(T item)
        {
            if (_internalCollection.Contains(item))
            {
                if (!_filter.MatchesTheFilter(item))
                {
                    _internalCollection.Remove(item);
                }
            }
            else
            {
                if (_filter.MatchesTheFilter(item))
                {
                    _internalCollection.Add(item);
                }
            }
        }
        
        void IRepositoryItemsEventsListener<T>.OnCollectionCleared()
        {
            // A source clear empties the subset completely.
            _internalCollection.Clear();
        }

        void IRepositoryItemsEventsListener<T>.OnItemsAdded(IReadOnlyCollection<T> items)
        {
            // Only matching items are forwarded; ToArray runs the filter once per item before
            // AddRange.
            var filteredItems = items.Where(_filter.MatchesTheFilter).ToArray();
            _internalCollection.AddRange(filteredItems);
        }
        
        void IRepositoryItemsEventsListener<T>.OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            // Removed items are forwarded without checking which of them are held in the subset.
            _internalCollection.RemoveRange(items);
        }

        private void AddNewItems()
        {
            using (SystemTrace.Measure())
            {
                // The Contains check stops items already held from being added again; example:
                // source a, b, c, subset a, and the filter now accepts a and c, so only c is
                // added.
                var newMatchedItems = 
                    _sourceItems
                        .Where(sourceItem => _filter.MatchesTheFilter(sourceItem) && !_internalCollection.Contains(sourceItem))
                        .ToArray();
                _internalCollection.AddRange(newMatchedItems);
            }
        }

        private void RemoveNotMatchedItems()
        {
            using (SystemTrace.Measure())
            {
                // Materialised with ToArray so the internal collection is not modified while it is
                // still being enumerated.
                var itemsToRemove = _internalCollection.Where(internalItem => !_filter.MatchesTheFilter(internalItem)).ToArray();
                _internalCollection.RemoveRange(itemsToRemove);
            }
        }
        
        private void OnFilterChanged()
        {
            // Any filter change can both add and remove items, hence the full Refresh.
            Refresh();
        }

        private void InitializeInternalCollection()
        {
            IReadOnlyCollection<T> whereItems;
            using (SystemTrace.Measure("Where"))
            {
                // Filtering and adding are measured separately; ToArray finishes the filter pass
                // before AddRange.
                whereItems = _sourceItems.Where(_filter.MatchesTheFilter).ToArray();
            }
            using (SystemTrace.Measure("AddRange"))
            {
                _internalCollection.AddRange(whereItems);
            }
               

        }
        public virtual void Dispose()
        {
            // Only the subscriptions are released; the internal collection keeps its items.
            _sourceItems.ItemsEvents.RemoveListener(this);
            _filter.Changed -= OnFilterChanged;
        }

       
    }
}

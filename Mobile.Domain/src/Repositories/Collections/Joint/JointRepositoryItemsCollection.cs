/*
 * Merges several source collections into one internal collection and keeps it in step through each
 * source's item events. The constructor registers as a listener on every source, then adds the
 * concatenated items of all sources. Additions and removals from any source are forwarded as they
 * arrive. Reads and events go to the internal collection. Dispose detaches from and disposes every
 * source, and a second call only logs an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Events;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Repositories.Collections.Joint
{
    public class JointRepositoryItemsCollection<T> : MemoryTrackingObject, IJointRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        private readonly IRepositoryItems<T>[] _itemsCollections;
        /// <summary>
        /// Guards Dispose so listeners are not removed and sources are not disposed a second time.
        /// </summary>
        private bool _isDisposed;

        public JointRepositoryItemsCollection(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            params IRepositoryItems<T>[] itemsCollections)
        {
            _itemsCollections = itemsCollections;
            _internalCollection = repositoryItemsCollectionFactory.Create<T>();
            foreach (var itemsCollection in itemsCollections)
            {
                itemsCollection.ItemsEvents.AddListener(this, true);
            }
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

        public int Count
        {
            get { return _internalCollection.Count; }
        }

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents
        {
            get { return _internalCollection.ItemsEvents; }
        }

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent
        {
            get { return _internalCollection.ChangedEvent; }
        }

        void IRepositoryItemsEventsListener<T>.OnCollectionCleared()
        {
            // A clear from one source removes only items that no other source still holds.
            ClearInternalCollection();
        }

        void IRepositoryItemsEventsListener<T>.OnItemsAdded(IReadOnlyCollection<T> items)
        {
            _internalCollection.AddRange(items.ToArray());
        }

        void IRepositoryItemsEventsListener<T>.OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            _internalCollection.RemoveRange(items.ToArray());
        }
        
        private void InitializeInternalCollection()
        {
            var internalCollectionItems = GetInternalCollectionsItems();
            _internalCollection.AddRange(internalCollectionItems.ToArray());
        }

        private IEnumerable<T> GetInternalCollectionsItems()
        {
            // Lazy concatenation, enumerated afresh on each call so it reflects current source
            // contents; duplicates across sources are kept.
            return _itemsCollections.SelectMany(items => items);
        }

        private void ClearInternalCollection()
        {
            // Example: sources A holding x, y and B holding y, z, with A already empty when it
            // reports the clear; internal x, y, z minus B's y, z leaves x to remove.
            var internalCollectionsItems = GetInternalCollectionsItems();
            var itemsToRemove = _internalCollection
                .Except(internalCollectionsItems)
                .ToArray();
            _internalCollection.RemoveRange(itemsToRemove);
        }

        public virtual void Dispose()
        {
            if (_isDisposed)
            {
                LoggerFactory.GetClassLogger(nameof(JointRepositoryItemsCollection<T>)).DevError("JointRepositoryItemsCollection should be disposed once");
                return;
            }
            _isDisposed = true;
            foreach (var itemsCollection in _itemsCollections)
            {
                itemsCollection.ItemsEvents.RemoveListener(this);
                // Each source is passed to DisposeIfDisposable after being detached, so this
                // collection acts as owner of its sources.
                itemsCollection.DisposeIfDisposable();
            }
        }
    }
}

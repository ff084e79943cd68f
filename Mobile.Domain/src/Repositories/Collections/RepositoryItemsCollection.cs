/*
 * Keeps an ordered, mutable list of items together with a per-item occurrence count, and notifies
 * subscribers after each change that actually alters the contents. Each mutator first updates the
 * list and the count dictionary, then calls an overridable On* hook. That hook raises the
 * delegate-style events (ItemsAdded, ItemsRemoved, Cleared, Changed) and then the matching
 * listeners registered through ItemsEvents and ChangedEvent. Most members assert that they run on
 * the ThreadKind given at construction, so callers must stay on that one thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Annotations;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Repositories.Collections
{
    public class RepositoryItemsCollection<T> : IRepositoryItemsCollection<T>

    {
        private readonly Event<IRepositoryItemsChangedEventListener> _changedEvent;
        private readonly List<T> _internalCollection;
        /// <summary>
        /// Counts how many times each item occurs in the list, so Contains is a hash lookup instead
        /// of a list scan; for example adding "a" twice stores 2, and one Remove leaves 1, so
        /// Contains stays true.
        /// </summary>
        private readonly Dictionary<T, int> _internalDictionary;
        private readonly Event<IRepositoryItemsEventsListener<T>> _itemsEvents;
        /// <summary>
        /// Thread that each asserting member checks against; protected so subclasses can assert the
        /// same thread.
        /// </summary>
        protected readonly ThreadKind ThreadKind;

        /// <summary>
        /// Defaults to an empty collection bound to the GUI thread.
        /// </summary>
        public RepositoryItemsCollection(ThreadKind threadKind = ThreadKind.Gui) : this(Enumerable.Empty<T>(),
                                                                                        threadKind)
        {
        }

        public RepositoryItemsCollection(IEnumerable<T> items, ThreadKind threadKind = ThreadKind.Gui)
        {
            ThreadKind = threadKind;
            // ToList copies the sequence, so later changes to the caller's source don't reach this
            // collection, and the count dictionary is built from that copy.
            _internalCollection = items.ToList();
            _internalDictionary = new Dictionary<T, int>();
            AddRangeToInternalDictionary(_internalCollection);

            _itemsEvents = new Event<IRepositoryItemsEventsListener<T>>(threadKind, true);
            _changedEvent = new Event<IRepositoryItemsChangedEventListener>(threadKind, true);
        }

        public bool IsReadOnly => false;

        public event Action Cleared;

        /// <summary>
        /// Handlers are kept in an explicit list instead of a field-like event so adding and
        /// removing can assert the thread; they run before the ItemsEvents listeners.
        /// </summary>
        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);

                _addEventListeners.Add(value);
            }
            remove
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);

                _addEventListeners.Remove(value);
            }
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);

                _removeEventListeners.Add(value);
            }
            remove
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);

                _removeEventListeners.Remove(value);
            }
        }

        public event Action Changed;

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _itemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _changedEvent;
        
        public void Remove(T item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            // List.Remove drops only the first equal occurrence; the dictionary decrement runs
            // even when nothing was removed, because a missing key reads as count 0 and
            // Dictionary.Remove on it does nothing.
            var anyItemRemoved = _internalCollection.Remove(item);
            RemoveFromInternalDictionary(item);

            // Events fire only if the list changed, and only after both structures are updated, so
            // handlers already see the new state.
            if (anyItemRemoved)
            {
                OnItemsRemoved(new[] {item}.AsReadOnlyCollection(), true);
            }
        }

        public int Count
        {
            get
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);

                return _internalCollection.Count;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            return _internalCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void AddRange(IEnumerable<T> newItems)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            var itemsList = newItems.AsReadOnlyCollection();

            // Empty input returns before any event, so listeners never see an empty add.
            if (itemsList.Count == 0)
            {
                return;
            }

            // The same collection is appended to the list, counted in the dictionary and handed to
            // listeners.
            _internalCollection.AddRange(itemsList);
            AddRangeToInternalDictionary(itemsList);
            OnItemsAdded(itemsList);
        }

        public void RemoveRange(IEnumerable<T> oldItems)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            var removedItems = new List<T>();

            // Each element removes at most one occurrence, so passing an item twice removes two
            // copies if both exist; only items actually removed are reported.
            foreach (var origItem in oldItems)
            {
                if (_internalCollection.Remove(origItem))
                {
                    removedItems.Add(origItem);
                }
                RemoveFromInternalDictionary(origItem);
            }

            if (removedItems.Count == 0)
            {
                return;
            }

            OnItemsRemoved(removedItems.AsReadOnlyCollection(), true);
        }

        public void Add(T item)
        {
            // Routes through AddRange so the thread check, the empty check and the events are
            // shared.
            AddRange(item.AsArray());
        }

        public void Clear()
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            // Snapshot taken before clearing so ItemsRemoved can report what was there; it may be
            // empty, and the removal event is still raised.
            var removedItems = _internalCollection.ToArray().AsReadOnlyCollection();
            _internalCollection.Clear();
            _internalDictionary.Clear();

            // Changed is suppressed here because OnItemsCleared raises it, so a clear yields
            // ItemsRemoved, then Cleared, then a single Changed.
            OnItemsRemoved(removedItems, false);
            OnItemsCleared();
        }
        
        public bool Contains(T item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            // Dictionary keys cannot be null, so a null item answers false instead of throwing.
            return item != null && _internalDictionary.ContainsKey(item);
        }

        public int IndexOf(T item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            // Searches the list, so the result is the first matching position or -1.
            return _internalCollection.IndexOf(item);
        }

        public T GetByIndex(int index)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            return _internalCollection[index];
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            _internalCollection.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Decrements an item's count and drops the key when the count would reach zero; an absent
        /// key reads as 0 and takes the removal branch.
        /// </summary>
        private void RemoveFromInternalDictionary(T item)
        {
            _internalDictionary.TryGetValue(item, out var count);

            if (count > 1)
            {
                _internalDictionary[item] = count - 1;
            }
            else
            {
                _internalDictionary.Remove(item);
            }
        }

        private void AddRangeToInternalDictionary(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                if (_internalDictionary.TryGetValue(item, out var count))
                {
                    _internalDictionary[item] = count + 1;
                }
                else
                {
                    _internalDictionary.Add(item, 1);
                }
            }
        }

        public void InsertRange(int index, [NotNull] IEnumerable<T> newItems)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            var itemsList = newItems.AsReadOnlyCollection();

            if (itemsList.Count == 0)
            {
                return;
            }

            // List.InsertRange throws if index lies outside 0..Count, which happens before any
            // dictionary change or event.
            _internalCollection.InsertRange(index, itemsList);
            AddRangeToInternalDictionary(itemsList);
            OnItemsAdded(itemsList);
        }

        public void RemoveAt(int index)
        {
            // Goes through the range overload, so an index past the end removes nothing and raises
            // no event instead of throwing.
            RemoveRange(index, 1);
        }

        public void RemoveRange(int index, int count)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);

            // Skip and Take clamp to the list's end: with 5 items, RemoveRange(3, 10) yields the 2
            // items at 3 and 4, and the list removal then uses that count of 2.
            var removedItems = _internalCollection.Skip(index).Take(count).AsReadOnlyCollection();

            if (removedItems.Count == 0)
            {
                return;
            }
            _internalCollection.RemoveRange(index, removedItems.Count);
            
            foreach (var removedItem in removedItems)
            {
                RemoveFromInternalDictionary(removedItem);
            }

            OnItemsRemoved(removedItems, true);
        }

        /// <summary>
        /// Override points for subclasses; an override that skips the base call also suppresses the
        /// events.
        /// </summary>
        protected virtual void OnItemsCleared()
        {
            RaiseCleared();
            RaiseChanged();
        }

        protected virtual void OnItemsAdded(IReadOnlyCollection<T> newItems)
        {
            RaiseItemsAdded(newItems);
            RaiseChanged();
        }
        
        /// <summary>
        /// Handler lists behind the ItemsAdded and ItemsRemoved events.
        /// </summary>
        private readonly List<RepositoryItemsAddedEventHandler<T>> _addEventListeners = new List<RepositoryItemsAddedEventHandler<T>>();
        private readonly List<RepositoryItemsRemovedEventHandler<T>> _removeEventListeners = new List<RepositoryItemsRemovedEventHandler<T>>();

        protected virtual void OnItemsRemoved(IReadOnlyCollection<T> actuallyRemovedItems, bool raiseChanged)
        {
            RaiseItemsRemoved(actuallyRemovedItems);

            if (raiseChanged)
            {
                RaiseChanged();
            }
        }

        private void RaiseItemsAdded(IReadOnlyCollection<T> newItems)
        {
            // Copying to an array lets handlers subscribe or unsubscribe during the loop without
            // altering the list being enumerated.
            var listeners = _addEventListeners.ToArray();

            foreach (var listener in listeners)
            {
                listener.Invoke(newItems);
            }
            
            _itemsEvents.ForEachListener(listener => listener.OnItemsAdded(newItems));
        }

        private void RaiseItemsRemoved(IReadOnlyCollection<T> actuallyRemovedItems)
        {
            var listeners = _removeEventListeners.ToArray();

            foreach (var listener in listeners)
            {
                listener.Invoke(actuallyRemovedItems);
            }
            
            _itemsEvents.ForEachListener(listener => listener.OnItemsRemoved(actuallyRemovedItems));
        }

        private void RaiseCleared()
        {
            // Raising runs inside a SystemTrace.Measure scope that closes after all listeners
            // return.
            using (SystemTrace.Measure())
            {
                Cleared.Raise();
                _itemsEvents.ForEachListener(listener => listener.OnCollectionCleared());
            }
        }

        private void RaiseChanged()
        {
            using (SystemTrace.Measure())
            {
                Changed.Raise();
                _changedEvent.ForEachListener(listener => listener.OnCollectionChanged());
            }
        }
    }
}

/*
 * Keeps a sorted copy of an inner view model collection. Rebuild re-reads the inner items and
 * moves PropertyChanged subscriptions onto them, while Sort only reorders the current copy. An
 * inner change leads to Refresh, and an item change to a sorting property leads to Sort, directly
 * or through the dispatcher. Both paths finish by raising Reset, Count and Changed outside the
 * lock that guards the copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Instrumentation.Collections.Sorting
{
    /// <summary>
    /// The inner collection's view models in comparer order; it re-sorts when the inner
    /// collection changes or an item raises PropertyChanged for one of the sorting properties.
    /// View models raise PropertyChanged on the UI thread; with a main-thread dispatcher that
    /// re-sort runs on the main thread, where the inner collection and the consumers live.
    /// Disposing it disposes the inner collection.
    /// </summary>
    public class SortedViewModelCollection<TViewModel> : ISortedViewModelCollection<TViewModel>, INotifyCollectionChanged
        where TViewModel : INotifyPropertyChanged
    {
        private readonly IViewModelCollection<TViewModel> _inner;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Names of the item properties that affect the order. A PropertyChanged event with a null
        /// or empty name is treated as touching all of them.
        /// </summary>
        private readonly HashSet<string> _sortingProperties;
        /// <summary>
        /// Guards _sorted for Count, enumeration, sorting and rebuilding. Events are always raised
        /// after the lock has been released.
        /// </summary>
        private readonly object _syncRoot = new object();
        private IItemsComparer<TViewModel> _comparer;
        /// <summary>
        /// Replaced with a new list on every sort or rebuild instead of being edited in place.
        /// </summary>
        private List<TViewModel> _sorted = new List<TViewModel>();

        public SortedViewModelCollection(IViewModelCollection<TViewModel> inner, IItemsComparer<TViewModel> comparer, params string[] sortingProperties)
            : this(inner, comparer, null, sortingProperties)
        {
        }

        public SortedViewModelCollection(IViewModelCollection<TViewModel> inner, IItemsComparer<TViewModel> comparer, IMainThreadDispatcher mainThreadDispatcher,
            params string[] sortingProperties)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _inner = inner;
            _comparer = comparer;
            // A null sortingProperties array becomes an empty set, so only PropertyChanged events
            // without a name then cause a re-sort.
            _sortingProperties = new HashSet<string>(sortingProperties ?? Array.Empty<string>());
            _inner.Changed += Refresh;
            // The initial rebuild raises no events.
            Rebuild();
        }

        public event Action Changed;
        public event PropertyChangedEventHandler PropertyChanged;
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count
        {
            get
            {
                lock (_syncRoot)
                {
                    return _sorted.Count;
                }
            }
        }

        public object SyncRoot => _syncRoot;

        public bool IsSynchronized => false;

        public void Sort()
        {
            lock (_syncRoot)
            {
                // Reorders the current items without re-reading the inner collection. OrderBy is
                // stable, so items that compare equal keep their relative order.
                _sorted = _sorted.OrderBy(item => item, _comparer).ToList();
            }

            RaiseChanged();
        }

        /// <summary>
        /// Changing the comparer has no effect on its own; the Sort call applies it and raises the
        /// change events.
        /// </summary>
        public void SetComparerAndSort(IItemsComparer<TViewModel> newComparer)
        {
            _comparer = newComparer;
            Sort();
        }

        /// <summary>
        /// Runs on every inner change. It re-reads all items and re-subscribes, so newly added
        /// items are watched and removed items are released.
        /// </summary>
        public void Refresh()
        {
            Rebuild();
            RaiseChanged();
        }

        private void Rebuild()
        {
            lock (_syncRoot)
            {
                // Handlers come off the old items first, so removed items stop triggering sorts
                // and items that remain are not subscribed twice.
                foreach (var item in _sorted)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }

                _sorted = _inner.OrderBy(item => item, _comparer).ToList();

                foreach (var item in _sorted)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                }
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Example: with sorting properties {"Price"}, a change to "Name" is ignored, while
            // "Price", null or an empty name triggers a sort.
            if (!string.IsNullOrEmpty(e.PropertyName) && !_sortingProperties.Contains(e.PropertyName))
                return;

            // Without a dispatcher, the sort runs on whichever thread raised the change.
            if (_mainThreadDispatcher == null)
                Sort();
            else
                _mainThreadDispatcher.TryExecuteSyncOrSchedule(Sort, PublicCancellationToken.None);
        }

        private void RaiseChanged()
        {
            // Every change is announced as a Reset, followed by a Count change and then the plain
            // Changed event, in that order.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
            Changed?.Invoke();
        }

        public IEnumerator<TViewModel> GetEnumerator()
        {
            List<TViewModel> snapshot;
            lock (_syncRoot)
            {
                // The enumerator runs over a copy taken under the lock, so a sort on another
                // thread cannot disturb an enumeration already in progress.
                snapshot = _sorted.ToList();
            }

            return snapshot.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Reads through the snapshot enumerator; the array must have room for every item starting
        /// at index.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            foreach (var item in this)
            {
                array.SetValue(item, index++);
            }
        }

        /// <summary>
        /// Unhooks from the inner collection before releasing the items, so a later inner change no
        /// longer rebuilds and re-subscribes them.
        /// </summary>
        public void Dispose()
        {
            _inner.Changed -= Refresh;
            lock (_syncRoot)
            {
                foreach (var item in _sorted)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }

                _sorted.Clear();
            }

            _inner.Dispose();
        }
    }
}

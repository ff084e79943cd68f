/*
 * Presents an expandable adapter as a read-only list whose contents are swapped on the UI thread.
 * Each source change queues Refresh on the dispatcher. Unlike UIThreadCollection, Refresh reads
 * the source only when it runs on the UI thread. Several changes queued close together therefore
 * each re-read the current source and each raise their own Reset. Dispose cancels the shared token
 * and detaches from the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// Read-only snapshot of an adapter built on another thread; a change of the source is copied over on
    /// the UI thread, followed by a Reset.
    /// </summary>
    public sealed class UIThreadExpandableCollectionAdapter : IExpandableCollectionAdapter, INotifyCollectionChanged
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IExpandableCollectionAdapter _source;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private List<object> _items;

        public UIThreadExpandableCollectionAdapter(IUIThreadDispatcher uiThreadDispatcher, IExpandableCollectionAdapter source)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _source = source;
            // Taken synchronously on the constructing thread, and no event is raised for it.
            _items = source.Cast<object>().ToList();
            // A source without change notification is never read again, so this snapshot stays
            // fixed.
            if (source is INotifyCollectionChanged notifyCollectionChanged)
            {
                notifyCollectionChanged.CollectionChanged += OnSourceCollectionChanged;
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Forwarded live from the source rather than taken from the snapshot.
        /// </summary>
        public IEnumerable OriginalCollection => _source.OriginalCollection;

        public int Count => _items.Count;

        public bool IsReadOnly => true;

        public bool IsFixedSize => false;

        public bool IsSynchronized => false;

        public object SyncRoot => this;

        public object this[int index]
        {
            get => _items[index];
            // Every write member throws NotSupportedException, in line with IsReadOnly.
            set => throw new NotSupportedException();
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _uiThreadDispatcher.ExecuteAsync(Refresh, DispatcherPriority.Middle, _cancellationTokenSource.Token);
        }

        private void Refresh()
        {
            _items = _source.Cast<object>().ToList();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(object value) => _items.Contains(value);

        public int IndexOf(object value) => _items.IndexOf(value);

        /// <summary>
        /// Copies the snapshot, so the array reflects the last Refresh rather than the source's
        /// current state.
        /// </summary>
        public void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        public int Add(object value) => throw new NotSupportedException();

        public void Clear() => throw new NotSupportedException();

        public void Insert(int index, object value) => throw new NotSupportedException();

        public void Remove(object value) => throw new NotSupportedException();

        public void RemoveAt(int index) => throw new NotSupportedException();

        public void Dispose()
        {
            // Cancels the token that every queued Refresh was given, then detaches from the
            // source.
            _cancellationTokenSource.Cancel();
            if (_source is INotifyCollectionChanged notifyCollectionChanged)
            {
                notifyCollectionChanged.CollectionChanged -= OnSourceCollectionChanged;
            }
        }
    }
}

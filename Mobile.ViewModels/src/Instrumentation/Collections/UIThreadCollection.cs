/*
 * Mirrors any sequence into a list that views read, while only the UI thread swaps that list. A
 * source change is snapshotted at once on the reporting thread, and the snapshot is queued on the
 * dispatcher. When it runs, Refresh swaps it in and raises one event that ChangeFrom computes
 * against the previous list. The dispatcher token and the subscription are shared with Dispose,
 * which cancels the first and detaches the second.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// Keeps a snapshot of the source. A change of the source (collection change or
    /// IViewModelCollection.Changed) is copied over on the UI thread, followed by an Add of the
    /// items appended, a Remove of the items taken from the end, or else a Reset. The source is read
    /// on the thread that reports its change, as it may be a main-thread-only collection.
    /// </summary>
    public class UIThreadCollection<T> : IUIThreadCollection<T>
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IEnumerable<T> _source;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Replaced as a whole and never edited in place, so an enumerator already handed out keeps
        /// walking the old list.
        /// </summary>
        private List<T> _items;

        public UIThreadCollection(IUIThreadDispatcher uiThreadDispatcher, IEnumerable<T> source)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _source = source;
            _items = source.ToList();
            // A source that offers both kinds of notification is followed only through
            // CollectionChanged. Dispose tests in the same order, so it detaches the same handler.
            if (source is INotifyCollectionChanged notifyCollectionChanged)
            {
                notifyCollectionChanged.CollectionChanged += OnSourceCollectionChanged;
            }
            else if (source is IViewModelCollection<T> viewModelCollection)
            {
                viewModelCollection.Changed += OnSourceChanged;
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count => _items.Count;

        public T this[int index] => _items[index];

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnSourceChanged();
        }

        private void OnSourceChanged()
        {
            var items = _source.ToList();
            _uiThreadDispatcher.ExecuteAsync(() => Refresh(items), DispatcherPriority.Middle, _cancellationTokenSource.Token);
        }

        private void Refresh(List<T> items)
        {
            var old = _items;
            // The new list must be in place before ChangeFrom runs, because ChangeFrom compares
            // the old list against _items.
            _items = items;
            CollectionChanged?.Invoke(this, ChangeFrom(old));
        }

        private NotifyCollectionChangedEventArgs ChangeFrom(List<T> old)
        {
            var common = System.Math.Min(old.Count, _items.Count);
            // Equal counts always give Reset, even when nothing changed. Example: old [a, b] and
            // new [a, b, c] share a common length of 2 with a matching prefix, so the event is Add
            // of [c] at index 2. Old [a, b, c] and new [a] give Remove of [b, c] at index 1. Old
            // [a, b] and new [x, b, c] have differing prefixes, so the event is Reset.
            if (old.Count == _items.Count || !old.Take(common).SequenceEqual(_items.Take(common)))
            {
                return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            }

            return old.Count < _items.Count
                ? new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _items.GetRange(common, _items.Count - common), common)
                : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, old.GetRange(common, old.Count - common), common);
        }

        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            if (_source is INotifyCollectionChanged notifyCollectionChanged)
            {
                notifyCollectionChanged.CollectionChanged -= OnSourceCollectionChanged;
            }
            else if (_source is IViewModelCollection<T> viewModelCollection)
            {
                viewModelCollection.Changed -= OnSourceChanged;
            }
        }
    }
}

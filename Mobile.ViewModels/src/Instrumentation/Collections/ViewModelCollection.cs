/*
 * Builds and keeps one view model per repository model, pairing each model with the view model the
 * factory made for it. Repository events for added, removed and cleared items edit the pair list
 * under a lock. They then dispose the dropped view models outside the lock and raise a Reset, a
 * Count property change and Changed, in that order. Readers get a copy of the view models taken
 * under the same lock, so enumeration never sees a list being edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// One view model per repository item, in the repository's order; view models of removed
    /// items are dropped (and disposed, unless the collection was made without disposal).
    /// </summary>
    public class ViewModelCollection<TModel, TViewModel> : IViewModelCollection<TViewModel>, INotifyCollectionChanged
    {
        private readonly IRepositoryItems<TModel> _source;
        private readonly Func<TModel, TViewModel> _viewModelFactory;
        /// <summary>
        /// When set, removal matches a removed model against a view model. When null, models are
        /// compared by their default equality.
        /// </summary>
        private readonly Func<TModel, TViewModel, bool> _equaler;
        private readonly bool _disposeViewModels;
        private readonly List<KeyValuePair<TModel, TViewModel>> _items = new List<KeyValuePair<TModel, TViewModel>>();
        private readonly object _syncRoot = new object();

        public ViewModelCollection(IRepositoryItems<TModel> source, Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler = null, bool disposeViewModels = true)
        {
            _source = source;
            _viewModelFactory = viewModelFactory;
            _equaler = equaler;
            _disposeViewModels = disposeViewModels;

            // Filled before the handlers are attached and without the lock, so the view models
            // start in the repository's enumeration order.
            foreach (var model in _source)
            {
                _items.Add(new KeyValuePair<TModel, TViewModel>(model, _viewModelFactory(model)));
            }

            _source.ItemsAdded += OnItemsAdded;
            _source.ItemsRemoved += OnItemsRemoved;
            _source.Cleared += OnCleared;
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
                    return _items.Count;
                }
            }
        }

        public object SyncRoot => _syncRoot;

        public bool IsSynchronized => false;

        private void OnItemsAdded(IReadOnlyCollection<TModel> newItems)
        {
            lock (_syncRoot)
            {
                foreach (var model in newItems)
                {
                    // New view models are appended at the end, in the order the event lists them,
                    // whatever position the repository gives them.
                    _items.Add(new KeyValuePair<TModel, TViewModel>(model, _viewModelFactory(model)));
                }
            }

            RaiseChanged();
        }

        private void OnItemsRemoved(IReadOnlyCollection<TModel> removedItems)
        {
            var removed = new List<TViewModel>();
            lock (_syncRoot)
            {
                foreach (var model in removedItems)
                {
                    // Only the first matching pair is removed for each removed model. Example:
                    // pairs (m, v1) and (m, v2) with one removal of m leave (m, v2).
                    var index = _items.FindIndex(pair => IsSame(model, pair));
                    if (index < 0)
                    {
                        // Models that have no view model are skipped, and the change events are
                        // still raised afterwards even if nothing was removed.
                        continue;
                    }

                    removed.Add(_items[index].Value);
                    _items.RemoveAt(index);
                }
            }

            // Disposal happens only after the view models are out of the list and the lock is
            // released, and only when disposal was requested at construction. Dispose is called
            // only on view models that implement IDisposable.
            DisposeViewModels(removed);
            RaiseChanged();
        }

        private void OnCleared()
        {
            List<TViewModel> removed;
            lock (_syncRoot)
            {
                removed = _items.Select(pair => pair.Value).ToList();
                _items.Clear();
            }

            DisposeViewModels(removed);
            RaiseChanged();
        }

        private bool IsSame(TModel model, KeyValuePair<TModel, TViewModel> pair)
        {
            return _equaler != null ? _equaler(model, pair.Value) : EqualityComparer<TModel>.Default.Equals(model, pair.Key);
        }

        private void DisposeViewModels(IEnumerable<TViewModel> viewModels)
        {
            if (!_disposeViewModels)
            {
                return;
            }

            foreach (var viewModel in viewModels)
            {
                (viewModel as IDisposable)?.Dispose();
            }
        }

        private void RaiseChanged()
        {
            // Always a Reset with no item details, so listeners must re-read the whole collection.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
            Changed?.Invoke();
        }

        public IEnumerator<TViewModel> GetEnumerator()
        {
            List<TViewModel> snapshot;
            lock (_syncRoot)
            {
                snapshot = _items.Select(pair => pair.Value).ToList();
            }

            return snapshot.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            // Enumerates a snapshot, so the copied items match one consistent state. The array
            // needs room for all of them starting at index.
            foreach (var viewModel in this)
            {
                array.SetValue(viewModel, index++);
            }
        }

        public void Dispose()
        {
            _source.ItemsAdded -= OnItemsAdded;
            _source.ItemsRemoved -= OnItemsRemoved;
            _source.Cleared -= OnCleared;
            // Detaches first, then reuses OnCleared to empty the list, dispose the view models if
            // requested and raise one last set of change events.
            OnCleared();
        }
    }
}

/*
 * Flattens a source sequence and the items of its expanded groups into one list for display. Fill
 * walks the entries recursively and records each group and each notifying item collection it
 * hooks; Clear removes those handlers before the list is emptied. Rebuild pairs the two and is
 * triggered by any source change, any group item change or any expand/collapse, and each rebuild
 * is announced as a Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// A flat, read-only list of the source's entries in which every expanded group is followed by its
    /// items (a group among them in turn by its own). Rebuilt, with a Reset, when the source or a
    /// group's items change or a group expands or collapses.
    /// </summary>
    public class ExpandableCollectionAdapter<T> : IExpandableCollectionAdapter, INotifyCollectionChanged
    {
        /// <summary>
        /// Holds the flattened entries in display order: each entry, followed directly by its items
        /// when it is an expanded group.
        /// </summary>
        private readonly List<object> _items = new List<object>();
        /// <summary>
        /// Records every group found by the last Fill so that the next Clear can unhook
        /// IsExpandedChanged from it.
        /// </summary>
        private readonly List<IExpandableGroup<T>> _groups = new List<IExpandableGroup<T>>();
        /// <summary>
        /// Records the notifying item collections of groups so their handlers can be removed.
        /// Collapsed groups are watched too, so a change to their items also causes a rebuild.
        /// </summary>
        private readonly List<INotifyCollectionChanged> _groupItems = new List<INotifyCollectionChanged>();

        public ExpandableCollectionAdapter(IEnumerable originalCollection)
        {
            OriginalCollection = originalCollection;
            // A notifying source is watched through CollectionChanged; otherwise an
            // IViewModelCollection<object> is watched through Changed. Any other sequence is read
            // at each rebuild but never triggers one by itself.
            if (originalCollection is INotifyCollectionChanged notifyCollectionChanged)
            {
                notifyCollectionChanged.CollectionChanged += OnOriginalCollectionChanged;
            }
            else if (originalCollection is IViewModelCollection<object> viewModelCollection)
            {
                viewModelCollection.Changed += Rebuild;
            }

            Fill(OriginalCollection);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public IEnumerable OriginalCollection { get; }

        public int Count => _items.Count;

        public bool IsReadOnly => true;

        public bool IsFixedSize => false;

        public bool IsSynchronized => false;

        public object SyncRoot => this;

        public object this[int index]
        {
            get => _items[index];
            // Writes are not supported; the setter throws, like the mutating IList members below.
            set => throw new NotSupportedException();
        }

        private void Fill(IEnumerable entries)
        {
            foreach (var item in entries)
            {
                _items.Add(item);
                // Groups are matched as IExpandableGroup<T>, so a group of another element type is
                // listed as a plain item and never expanded.
                if (item is IExpandableGroup<T> group)
                {
                    _groups.Add(group);
                    group.IsExpandedChanged += OnIsExpandedChanged;
                    if (group.Items is INotifyCollectionChanged groupItems)
                    {
                        _groupItems.Add(groupItems);
                        groupItems.CollectionChanged += OnOriginalCollectionChanged;
                    }

                    // Example: an expanded group A holding x and a collapsed group B gives A, x,
                    // B. Expanding B rebuilds the list to A, x, B followed by B's items.
                    if (group.IsExpanded)
                    {
                        Fill(group.Items);
                    }
                }
            }
        }

        /// <summary>
        /// Every group and item collection is unhooked before it is forgotten, so a rebuild never
        /// leaves handlers behind that would fire duplicate rebuilds.
        /// </summary>
        private void Clear()
        {
            foreach (var group in _groups)
            {
                group.IsExpandedChanged -= OnIsExpandedChanged;
            }

            foreach (var groupItems in _groupItems)
            {
                groupItems.CollectionChanged -= OnOriginalCollectionChanged;
            }

            _groupItems.Clear();
            _groups.Clear();
            _items.Clear();
        }

        private void Rebuild()
        {
            Clear();
            Fill(OriginalCollection);
            // Any change, however small, is reported as a Reset, so views reload the whole list.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnOriginalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
        }

        /// <summary>
        /// The group argument is ignored; the whole list is rebuilt.
        /// </summary>
        private void OnIsExpandedChanged(IExpandableGroup<T> group)
        {
            Rebuild();
        }

        /// <summary>
        /// Contains and IndexOf search the flattened list, so items of collapsed groups are not
        /// found.
        /// </summary>
        public bool Contains(object value) => _items.Contains(value);

        public int IndexOf(object value) => _items.IndexOf(value);

        public void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        public int Add(object value) => throw new NotSupportedException();

        /// <summary>
        /// IList.Clear is implemented explicitly because the private Clear has the same signature;
        /// calling it through IList throws.
        /// </summary>
        void IList.Clear() => throw new NotSupportedException();

        public void Insert(int index, object value) => throw new NotSupportedException();

        public void Remove(object value) => throw new NotSupportedException();

        public void RemoveAt(int index) => throw new NotSupportedException();

        /// <summary>
        /// Unhooks the source the same way it was hooked, then unhooks every group through Clear.
        /// It neither disposes the source nor raises CollectionChanged.
        /// </summary>
        public void Dispose()
        {
            if (OriginalCollection is INotifyCollectionChanged notifyCollectionChanged)
            {
                notifyCollectionChanged.CollectionChanged -= OnOriginalCollectionChanged;
            }
            else if (OriginalCollection is IViewModelCollection<object> viewModelCollection)
            {
                viewModelCollection.Changed -= Rebuild;
            }

            Clear();
        }
    }
}

/*
 * Presents a view model collection that is never empty: while the original has no items,
 * enumeration, Count and CopyTo all see a single default item instead. Each change of the original
 * is forwarded as a Count property change and as Changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// Shows the original collection, or only the default item while the original is empty. Owns the
    /// original collection, not the default item.
    /// </summary>
    public class DefaultItemCollectionWrapper<T> : IDefaultItemCollectionWrapper<T>
    {
        private readonly IViewModelCollection<T> _originalCollection;
        private readonly T _defaultItem;

        public DefaultItemCollectionWrapper(IViewModelCollection<T> originalCollection, T defaultItem)
        {
            _originalCollection = originalCollection;
            _defaultItem = defaultItem;
            _originalCollection.Changed += OnOriginalChanged;
        }

        public event Action Changed;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Example: an original with 0 items counts as 1 (the default item); one with 3 items
        /// counts as 3.
        /// </summary>
        public int Count => Math.Max(_originalCollection.Count, 1);

        public bool IsSynchronized => false;

        public object SyncRoot => this;

        /// <summary>
        /// The original is read on every call rather than cached, and each read while it is empty
        /// wraps the default item in a new one-element array.
        /// </summary>
        private IEnumerable<T> Items => _originalCollection.Count > 0 ? _originalCollection : new[] { _defaultItem };

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The array must have room for Count elements starting at index; otherwise SetValue
        /// throws.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            foreach (var item in Items)
            {
                array.SetValue(item, index++);
            }
        }

        private void OnOriginalChanged()
        {
            // Count is reported as changed on every change of the original, even when its value
            // stays the same.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
            Changed.Raise();
        }

        /// <summary>
        /// Stops listening to the original collection first, then disposes it.
        /// </summary>
        public void Dispose()
        {
            _originalCollection.Changed -= OnOriginalChanged;
            _originalCollection.Dispose();
        }
    }
}

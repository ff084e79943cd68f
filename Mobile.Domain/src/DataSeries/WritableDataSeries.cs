using System;
using System.Collections.Generic;

namespace Mobile.Domain.DataSeries
{
    /// <summary>
    /// An indexed series that can be written item by item or replaced as a whole. Writing at an
    /// index past the end grows the series, filling the gap with default values; reading before the
    /// first or past the last item (an extrapolated bar) gives Missing.
    /// </summary>
    public class WritableDataSeries<T> : IReadOnlyDataSeries<T>
        where T : struct
    {
        private readonly List<T> _items = new List<T>();

        /// <summary>Raised with the series and the first changed index.</summary>
        public event Action<WritableDataSeries<T>, int> ValueChanged;

        public event Action<WritableDataSeries<T>> AllValuesChanged;

        public string Identity { get; set; }

        public int Count => _items.Count;

        public IEnumerable<T> Data => _items;

        /// <summary>The last item, or the default value when the series is empty.</summary>
        public T LastValue => _items.Count > 0 ? _items[_items.Count - 1] : default(T);

        protected virtual T Missing => default(T);

        public T this[int index]
        {
            get => index >= 0 && index < _items.Count ? _items[index] : Missing;
            set
            {
                while (_items.Count <= index)
                {
                    _items.Add(default(T));
                }

                _items[index] = value;
                ValueChanged?.Invoke(this, index);
            }
        }

        public void ResetTo(IList<T> items)
        {
            _items.Clear();
            _items.AddRange(items);
            AllValuesChanged?.Invoke(this);
        }
    }
}

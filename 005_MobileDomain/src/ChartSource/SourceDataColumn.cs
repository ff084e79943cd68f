using System;
using System.Collections.Generic;

namespace Mobile.Domain.ChartSource
{
    /// <summary>One column of chart source data, oldest item first.</summary>
    public class SourceDataColumn<T>
    {
        private readonly List<T> _items;

        public SourceDataColumn(int capacity)
        {
            _items = new List<T>(capacity);
        }

        public int Count => _items.Count;

        public T this[int index] => _items[index];

        public void Add(T item)
        {
            _items.Add(item);
        }

        public void InsertOlder(SourceDataColumn<T> older)
        {
            _items.InsertRange(0, older._items);
        }

        /// <summary>The last <paramref name="count"/> items (all of them when fewer are held).</summary>
        public T[] GetArray(int count)
        {
            int taken = Math.Min(Math.Max(count, 0), _items.Count);
            T[] result = new T[taken];
            _items.CopyTo(_items.Count - taken, result, 0, taken);
            return result;
        }
    }
}

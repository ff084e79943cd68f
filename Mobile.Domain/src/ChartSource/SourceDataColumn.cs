using System;
using System.Collections.Generic;

namespace Mobile.Domain.ChartSource
{
    /// <summary>One column of chart source data, oldest item first.</summary>
    public class SourceDataColumn<T> : List<T>
    {
        public SourceDataColumn(int capacity) : base(capacity)
        {
        }

        public void InsertOlder(SourceDataColumn<T> older)
        {
            InsertRange(0, older);
        }

        /// <summary>The last <paramref name="count"/> items (all of them when fewer are held).</summary>
        public T[] GetArray(int count)
        {
            int taken = Math.Min(Math.Max(count, 0), Count);
            T[] result = new T[taken];
            CopyTo(Count - taken, result, 0, taken);
            return result;
        }
    }
}

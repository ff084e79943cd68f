/*
 * A growable list of doubles indexed by bar. Gaps are filled with NaN, and every write reports its
 * index through Changed.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Extensions;

namespace Mobile.AlgoModel.MarketApi.IndicatorSeries
{
    /// <summary>
    /// Values by bar index, growing as they are set; Changed gives the index of each set value.
    /// </summary>
    public class SmallIndicatorSeries : ISmallIndicatorSeriesBase
    {
        private readonly List<double> _values = new List<double>();

        public event Action<ISmallIndicatorSeriesBase, int> Changed;

        public int Count => _values.Count;

        public double this[int index]
        {
            // Reads outside 0 to Count-1 return NaN instead of throwing.
            get => index >= 0 && index < _values.Count ? _values[index] : double.NaN;
            set
            {
                // Writes to a negative index are dropped. A write past the end pads with NaN
                // first, so setting index 4 on an empty series gives Count 5, with indexes 0 to 3
                // as NaN.
                if (index < 0)
                {
                    return;
                }
                while (_values.Count <= index)
                {
                    _values.Add(double.NaN);
                }
                _values[index] = value;
                OnChanged(index);
            }
        }

        protected IReadOnlyList<double> Values => _values;

        protected virtual void OnChanged(int index)
        {
            Changed.Raise(this, index);
        }

        /// <summary>Replaces the values from startIndex on.</summary>
        public void SetRange(int startIndex, double[] values)
        {
            // Truncates to startIndex, pads up to it with NaN, then appends. With Count 10,
            // startIndex 6 and two values, Count becomes 8. Changed is raised once for startIndex
            // rather than once per value.
            if (_values.Count > startIndex)
            {
                _values.RemoveRange(startIndex, _values.Count - startIndex);
            }
            while (_values.Count < startIndex)
            {
                _values.Add(double.NaN);
            }
            _values.AddRange(values);
            Changed.Raise(this, startIndex);
        }
    }
}

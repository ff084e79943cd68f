/*
 * Growable in-memory series where indicators keep intermediate values, with NaN standing for every
 * unset position.
 */
using System.Collections.Generic;

namespace Mobile.Indicators.Internals
{
    /// <summary>
    /// A growable series for intermediate values of a calculation.
    /// </summary>
    internal sealed class ValueBuffer : DataSeries
    {
        private readonly List<double> _values = new List<double>();

        public double this[int index]
        {
            // Negative or out-of-range reads return NaN instead of throwing.
            get => index >= 0 && index < _values.Count ? _values[index] : double.NaN;
            set
            {
                // Writing past the end fills the gap with NaN: with Count 2, setting index 5
                // leaves 2, 3 and 4 as NaN and Count becomes 6.
                while (_values.Count <= index)
                {
                    _values.Add(double.NaN);
                }
                _values[index] = value;
            }
        }

        public int Count => _values.Count;
    }
}

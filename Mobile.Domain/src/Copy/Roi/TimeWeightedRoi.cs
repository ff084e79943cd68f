/*
 * Immutable ROI point: a value at a time, both set once in the constructor.
 */
using System;

namespace Mobile.Domain.Copy.Roi
{
    public class TimeWeightedRoi : ITimeWeightedRoi
    {
        public TimeWeightedRoi(DateTime time, decimal value)
        {
            Time = time;
            Value = value;
        }

        public DateTime Time { get; }

        public decimal Value { get; }
    }
}

/*
 * A generic pair of value-type bounds with no ordering check and no Delta. Equality calls each
 * bound's Equals method, and hashing combines both bounds, so equal pairs give equal hashes.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.ViewModels.Chart
{
    public readonly struct MinMax<T> : IEquatable<MinMax<T>> where T : struct
    {
        public T Min { get; }
        public T Max { get; }

        public MinMax(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public bool Equals(MinMax<T> other)
        {
            return Min.Equals(other.Min) && Max.Equals(other.Max);
        }

        public override bool Equals(object obj)
        {
            return obj is MinMax<T> minMax && Equals(minMax);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Min, Max);
        }
    }
}

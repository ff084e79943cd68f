/*
 * An IComparer that hands every comparison to the given delegate, so a lambda can be used where a
 * comparer object is required.
 */
using System;
using System.Collections.Generic;

namespace Core.Tools.Collections
{
    public class RelayComparer<T> : IComparer<T>
    {
        private readonly Func<T, T, int> _compare;

        public RelayComparer(Func<T, T, int> compare)
        {
            _compare = compare;
        }

        public int Compare(T x, T y)
        {
            return _compare(x, y);
        }
    }
}

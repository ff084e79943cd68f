/*
 * Compares items through a supplied delegate. Nulls and identical items are settled by the base
 * class before the delegate is called.
 */
using System;

namespace Mobile.ViewModels.Instrumentation.Collections.Sorting
{
    public class ItemsRelayComparer<T> : ItemsComparerBase<T> where T : class
    {
        private readonly Func<T, T, int> _compare;

        public ItemsRelayComparer(Func<T, T, int> compare)
        {
            _compare = compare;
        }

        protected override int CompareNotNullValues(T x, T y)
        {
            return _compare(x, y);
        }
    }
}

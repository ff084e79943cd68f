/*
 * Base comparer that settles identical references and nulls itself, ordering null before any
 * non-null value, and passes only two non-null values to CompareNotNullValues.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Collections.Sorting
{
    public abstract class ComparerBase<T> : IComparer<T>
    {
        protected abstract int CompareNotNullValues(T x, T y);

        /// <summary>
        /// For value types neither check matches, since boxing makes ReferenceEquals false, so
        /// every pair reaches CompareNotNullValues.
        /// </summary>
        public int Compare(T x, T y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            return CompareNotNullValues(x, y);
        }
    }
}

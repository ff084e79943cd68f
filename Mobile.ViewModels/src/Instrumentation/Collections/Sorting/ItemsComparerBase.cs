/*
 * Orders reference-type items by settling identical references and nulls itself, and hands only
 * distinct non-null pairs to a derived comparison.
 */
namespace Mobile.ViewModels.Instrumentation.Collections.Sorting
{
    /// <summary>
    /// Null items sort after the others; two nulls are equal.
    /// </summary>
    public abstract class ItemsComparerBase<T> : IItemsComparer<T> where T : class
    {
        public int Compare(T x, T y)
        {
            // The reference check comes first, so the same instance never reaches
            // CompareNotNullValues.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (x == null)
            {
                return 1;
            }
            if (y == null)
            {
                return -1;
            }
            return CompareNotNullValues(x, y);
        }

        /// <summary>
        /// Called only with two distinct, non-null references.
        /// </summary>
        protected abstract int CompareNotNullValues(T x, T y);
    }
}

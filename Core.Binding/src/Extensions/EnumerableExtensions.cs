using System.Collections;

namespace Core.Binding.Extensions
{
    /// <summary>
    /// Count, indexing and search on a non-generic sequence; a list is used directly, any other
    /// sequence is walked.
    /// </summary>
    public static class EnumerableExtensions
    {
        public static int GetCount(this IEnumerable items)
        {
            if (items is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                count++;
            }

            return count;
        }

        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items is IList list)
            {
                return list[position];
            }

            var index = 0;
            foreach (var item in items)
            {
                if (index++ == position)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Index of the first item equal to the given one, or -1.
        /// </summary>
        public static int GetPosition(this IEnumerable items, object item)
        {
            if (items is IList list)
            {
                return list.IndexOf(item);
            }

            var index = 0;
            foreach (var current in items)
            {
                if (Equals(current, item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}

/*
 * Adds or removes many items on any ICollection and formats a collection's size for logs; the
 * range helpers return the same collection so calls can chain.
 */
using System.Collections.Generic;

namespace Core.Tools.Extensions
{
    public static class CollectionExtensions
    {
        public static ICollection<T> AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }

            return collection;
        }

        public static ICollection<T> AddRange<T>(this ICollection<T> collection, params T[] items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }

            return collection;
        }

        public static ICollection<T> RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                // Remove's result is ignored, so absent items are skipped silently.
                collection.Remove(item);
            }

            return collection;
        }

        public static string FormatForLog<T>(this ICollection<T> collection)
        {
            // A null collection gives "null"; otherwise only the count is shown, such as "[3
            // items]".
            return collection == null ? "null" : $"[{collection.Count} items]";
        }

        public static void AddRange<T>(this ICollection<T> target, IList<T> source, int fromIndex)
        {
            // A fromIndex at or past Count adds nothing; a negative one makes source[i] throw.
            for (int i = fromIndex; i < source.Count; i++)
            {
                target.Add(source[i]);
            }
        }
    }
}

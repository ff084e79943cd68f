using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Tools.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Index of the first item that matches, or -1.</summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> match)
        {
            var index = 0;
            foreach (var item in source)
            {
                if (match(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>Index of the first item equal to the given one, or -1.</summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T value)
        {
            return source.IndexOf(item => EqualityComparer<T>.Default.Equals(item, value));
        }

        /// <summary>The items other than the given one.</summary>
        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T item)
        {
            return source.Where(value => !EqualityComparer<T>.Default.Equals(value, item));
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        public static string JoinToString<T>(this IEnumerable<T> source, string separator = ", ")
        {
            return string.Join(separator, source);
        }

        /// <summary>
        /// A one-element array holding the item.
        /// </summary>
        /// <summary>
        /// The sequence with the item added at the end unless it already holds it; a null item is not added.
        /// </summary>
        public static IEnumerable<T> AppendIfNotContains<T>(this IEnumerable<T> source, T item)
        {
            var list = source.ToList();
            if (item != null && !list.Contains(item))
            {
                list.Add(item);
            }

            return list;
        }

        public static T[] AsArray<T>(this T item)
        {
            return new[] { item };
        }

        public static IEnumerable<T> ExceptNull<T>(this IEnumerable<T> source) where T : class
        {
            return source.Where(item => item != null);
        }

        public static IEnumerable<T> ExceptNull<T>(this IEnumerable<T?> source) where T : struct
        {
            return source.Where(item => item.HasValue).Select(item => item.Value);
        }

        /// <summary>
        /// The source itself when it already is a read-only collection, otherwise a copy.
        /// </summary>
        public static IReadOnlyCollection<T> AsReadOnlyCollection<T>(this IEnumerable<T> source)
        {
            return source as IReadOnlyCollection<T> ?? source.ToArray();
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Disposes the items of a snapshot of the source that are disposable.
        /// </summary>
        public static void DisposeAllDisposable<T>(this IEnumerable<T> source)
        {
            foreach (var item in source.ToArray())
            {
                item.DisposeIfDisposable();
            }
        }

        /// <summary>
        /// True when the value equals one of the given values.
        /// </summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }

        /// <summary>
        /// Removes the items that match and returns them.
        /// </summary>
        public static IReadOnlyCollection<T> RemoveMatchingItems<T>(this IList<T> source, Func<T, bool> match)
        {
            var removed = source.Where(match).ToArray();
            foreach (var item in removed)
            {
                source.Remove(item);
            }

            return removed;
        }

        /// <summary>
        /// Disposes every item of a snapshot of the source; null items are skipped.
        /// </summary>
        public static void DisposeAll<T>(this IEnumerable<T> source) where T : IDisposable
        {
            foreach (var item in source.ToArray())
            {
                item?.Dispose();
            }
        }
    
        public static bool IsNotEmpty<T>(this IEnumerable<T> source)
        {
            return source.Any();
        }

        /// <summary>
        /// A one-element list holding the item.
        /// </summary>
        public static List<T> AsList<T>(this T item)
        {
            return new List<T> { item };
        }

        /// <summary>
        /// True when both hold the same items the same number of times, in any order.
        /// </summary>
        public static bool AreEquivalent<T>(this IEnumerable<T> source, IEnumerable<T> other)
        {
            var counts = new Dictionary<T, int>();
            var nullCount = 0;
            foreach (var item in source)
            {
                if (item == null)
                {
                    nullCount++;
                    continue;
                }

                counts.TryGetValue(item, out var count);
                counts[item] = count + 1;
            }

            foreach (var item in other)
            {
                if (item == null)
                {
                    nullCount--;
                    continue;
                }

                if (!counts.TryGetValue(item, out var count) || count == 0)
                {
                    return false;
                }

                counts[item] = count - 1;
            }

            return nullCount == 0 && counts.Values.All(count => count == 0);
        }
}
}

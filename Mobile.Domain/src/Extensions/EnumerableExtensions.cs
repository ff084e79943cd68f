using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>The first item of each key, in source order.</summary>
        public static IEnumerable<T> DistinctByObsolete<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return source.GroupBy(keySelector).Select(group => group.First());
        }
    }
}

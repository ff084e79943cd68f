using System;
using System.Collections.Generic;

namespace Core.Tools.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value under the key; when there is none, the created one is stored and returned.
        /// </summary>
        public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> create)
        {
            if (!dictionary.TryGetValue(key, out var value))
            {
                value = create();
                dictionary[key] = value;
            }

            return value;
        }

        public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> create)
        {
            return dictionary.GetOrCreateItem(key, () => create(key));
        }

        /// <summary>The value under the key; when there is none, a new TValue is stored and returned.</summary>
        public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
            where TValue : new()
        {
            return dictionary.GetOrCreateItem(key, () => new TValue());
        }

        /// <summary>
        /// The value under the key, or the given default when there is none.
        /// </summary>
        public static TValue GetItemOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static TValue GetItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static TValue GetItemOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}

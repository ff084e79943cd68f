using System.Collections;
using System.Collections.Generic;

namespace Mobile.Domain.IdMap
{
    /// <summary>
    /// Pairs looked up either way: by key to value and by value to key. Keys and values are each unique.
    /// </summary>
    public class TwoWayMap<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly Dictionary<TKey, TValue> _forward = new Dictionary<TKey, TValue>();
        private readonly Dictionary<TValue, TKey> _backward = new Dictionary<TValue, TKey>();

        public IEnumerable<TValue> Values => _forward.Values;

        /// <summary>
        /// Setting pairs the key with the value, dropping any pair either of them was in before.
        /// </summary>
        public TValue this[TKey key]
        {
            get => _forward[key];
            set
            {
                Remove(key);
                if (_backward.TryGetValue(value, out var oldKey))
                    Remove(oldKey);
                Add(key, value);
            }
        }

        public void Add(TKey key, TValue value)
        {
            _forward.Add(key, value);
            _backward.Add(value, key);
        }

        public bool TryGetValue(TKey key, out TValue value) => _forward.TryGetValue(key, out value);

        public bool TryGetKey(TValue value, out TKey key) => _backward.TryGetValue(value, out key);

        public bool Remove(TKey key)
        {
            if (!_forward.TryGetValue(key, out var value))
                return false;

            _forward.Remove(key);
            _backward.Remove(value);
            return true;
        }

        public void Clear()
        {
            _forward.Clear();
            _backward.Clear();
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => _forward.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

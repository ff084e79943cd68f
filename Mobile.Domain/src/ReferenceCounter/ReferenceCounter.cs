/*
 * Shares one value per key among many holders. Each GetOrCreate raises the key's count and returns
 * a Reference of its own; disposing a Reference calls Release to lower the count. The value is
 * created by the supplied function on first use and removed when its count reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.ReferenceCounter
{
    /// <summary>
    /// Creates the value of a key on the first GetOrCreate and drops it (disposing it when it is
    /// disposable) when the last reference to it is disposed.
    /// </summary>
    public class ReferenceCounter<TKey, TValue> : IReferenceCounter<TKey, TValue>
    {
        private readonly Func<TKey, TValue> _createValue;
        private readonly Dictionary<TKey, Entry> _entries = new Dictionary<TKey, Entry>();

        public ReferenceCounter(Func<TKey, TValue> createValue)
        {
            _createValue = createValue;
        }

        /// <summary>
        /// Keys and Values are copied to arrays, so callers get a snapshot that later changes do
        /// not alter.
        /// </summary>
        public IReadOnlyCollection<TKey> Keys => _entries.Keys.ToArray();

        public IReadOnlyCollection<TValue> Values => _entries.Values.Select(entry => entry.Value).ToArray();

        public IRW<TValue> GetOrCreate(TKey key)
        {
            if (!_entries.TryGetValue(key, out var entry))
            {
                // If createValue throws, nothing is added and no count changes.
                entry = new Entry(_createValue(key));
                _entries.Add(key, entry);
            }

            entry.Count++;
            return new Reference(this, key, entry.Value);
        }

        /// <summary>
        /// Takes no reference and creates nothing; an absent key gives default(TValue).
        /// </summary>
        public TValue TryGetExistingValue(TKey key)
        {
            return _entries.TryGetValue(key, out var entry) ? entry.Value : default(TValue);
        }

        private void Release(TKey key)
        {
            // A key already released to zero is gone, so a late release for it is ignored.
            if (!_entries.TryGetValue(key, out var entry))
                return;

            entry.Count--;
            if (entry.Count > 0)
                return;

            // The entry leaves the dictionary before disposal, so any new GetOrCreate for the key
            // creates a fresh value. For example, two GetOrCreate calls give count 2; the first
            // release leaves 1 and keeps the value, and the second removes and disposes it.
            _entries.Remove(key);
            (entry.Value as IDisposable)?.Dispose();
        }

        private class Entry
        {
            public Entry(TValue value)
            {
                Value = value;
            }

            public TValue Value { get; }

            public int Count { get; set; }
        }

        private class Reference : IRW<TValue>
        {
            private readonly ReferenceCounter<TKey, TValue> _owner;
            private readonly TKey _key;
            private bool _disposed;

            public Reference(ReferenceCounter<TKey, TValue> owner, TKey key, TValue value)
            {
                _owner = owner;
                _key = key;
                Value = value;
            }

            public TValue Value { get; }

            public void Dispose()
            {
                // A repeated Dispose of one reference returns early, so each reference lowers the
                // count exactly once.
                if (_disposed)
                    return;

                _disposed = true;
                _owner.Release(_key);
            }
        }
    }
}

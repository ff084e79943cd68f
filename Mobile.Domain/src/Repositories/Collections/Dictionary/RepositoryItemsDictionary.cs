/*
 * Keeps a key index in step with a repository items collection. The base collection holds the
 * items, and the overridden add, remove and clear hooks update the index, so key lookups match the
 * collection's contents. Each key comes from the key getter given at construction. Every lookup
 * member except Keys asserts that it runs on the collection's thread kind, which defaults to the
 * trading thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;

namespace Mobile.Domain.Repositories.Collections.Dictionary
{
    public class RepositoryItemsDictionary<TKey, TItem> : RepositoryItemsCollection<TItem>, IRepositoryItemsDictionary<TKey, TItem>
    {
        private readonly Dictionary<TKey, TItem> _dictionary;
        private readonly Func<TItem, TKey> _keyGetter;

        public RepositoryItemsDictionary(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter, ThreadKind threadKind = ThreadKind.TradingThread) : base(items, threadKind)
        {
            // Must be assigned before AddItemsToDictionary runs below, because it derives every
            // key.
            _keyGetter = keyGetter;
            _dictionary = new Dictionary<TKey, TItem>();
            // Indexes the initial items that were also handed to the base constructor; a duplicate
            // key throws here.
            AddItemsToDictionary(items);
        }

        public RepositoryItemsDictionary(Func<TItem, TKey> keyGetter, ThreadKind threadKind = ThreadKind.TradingThread) : this(new TItem[0], keyGetter, threadKind)
        {
        }

        public TItem this[TKey id]
        {
            get
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                // Throws KeyNotFoundException for an absent key; use TryGetValue or
                // GetItemOrDefault when absence is expected.
                return _dictionary[id];
            }
        }

        public IEnumerable<TKey> Keys
        {
            // Returns the dictionary's live key view, so it reflects later additions and removals.
            get { return _dictionary.Keys; }
        }

        public bool TryGetValue(TKey key, [MaybeNullWhen(false)] out TItem item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            return _dictionary.TryGetValue(key, out item);
        }

        public bool ContainsKey(TKey key)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            return _dictionary.ContainsKey(key);
        }

        public void RemoveByKey(TKey key)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // An absent key does nothing; otherwise the item itself is passed to Remove and the
            // removal hook drops its key.
            if (_dictionary.TryGetValue(key, out var item))
                Remove(item);
        }

        public TItem GetItemOrDefault(TKey key, TItem defaultItem)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            return _dictionary.GetItemOrDefault(key, defaultItem);
        }

        private void AddItemsToDictionary(IEnumerable<TItem> items)
        {
            foreach (var item in items)
            {
                var key = _keyGetter(item);
                // Without this check the indexer assignment below would silently replace the
                // earlier item with the same key.
                if (_dictionary.ContainsKey(key))
                    throw new ArgumentException($"Key {key} was already added to dictionary. Value is: {item}.");

                _dictionary[key] = item;
            }
        }

        protected override void OnItemsCleared()
        {
            // The index is updated before the base hook in this and the other hooks, so it already
            // matches when the base hook runs.
            _dictionary.Clear();
            base.OnItemsCleared();
        }

        protected override void OnItemsAdded(IReadOnlyCollection<TItem> newItems)
        {
            AddItemsToDictionary(newItems);
            base.OnItemsAdded(newItems);
        }

        protected override void OnItemsRemoved(IReadOnlyCollection<TItem> actuallyRemovedItems, bool raiseChanged)
        {
            foreach (var removedItem in actuallyRemovedItems)
            {
                // The key is recomputed from the item, so it must still equal the key the item was
                // indexed under.
                _dictionary.Remove(_keyGetter(removedItem));
            }
            base.OnItemsRemoved(actuallyRemovedItems, raiseChanged);
        }
    }
}

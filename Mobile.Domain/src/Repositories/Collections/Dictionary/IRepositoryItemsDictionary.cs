using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Domain.Repositories.Collections.Dictionary
{
    /// <summary>
    /// A repository collection whose items can also be found by key.
    /// </summary>
    public interface IRepositoryItemsDictionary<TKey, TItem> : IRepositoryItemsCollection<TItem>
    {
        TItem this[TKey key] { get; }

        IEnumerable<TKey> Keys { get; }

        bool TryGetValue(TKey key, [MaybeNullWhen(false)] out TItem item);

        bool ContainsKey(TKey key);

        void RemoveByKey(TKey key);

        TItem GetItemOrDefault(TKey key, TItem defaultItem);
    }
}

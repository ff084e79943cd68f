/*
 * A mutable item collection: items can be added or removed one at a time or in ranges, cleared,
 * tested for membership and located by index.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Collections
{
    public interface IRepositoryItemsCollection<T> : IRepositoryItems<T>
    {
        void Remove(T item);
        void AddRange(IEnumerable<T> newItems);
        void RemoveRange(IEnumerable<T> oldItems);
        void Add(T item);
        void Clear();
        bool Contains(T item);
        int IndexOf(T item);
    }
}

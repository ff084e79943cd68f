/*
 * Container-exported factory that creates a sorted view over a source collection with the given
 * comparer; disposing the result detaches it from the source.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Mobile.Domain.Repositories.Collections.Sorting
{
    [Export(typeof(ISortedRepositoryItemsCollectionFactory))]
    public class SortedRepositoryItemsCollectionFactory : ISortedRepositoryItemsCollectionFactory
    {
        public ISortedRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IComparer<T> comparer)
        {
            return new SortedRepositoryItemsCollection<T>(sourceItems, comparer);
        }
    }
}

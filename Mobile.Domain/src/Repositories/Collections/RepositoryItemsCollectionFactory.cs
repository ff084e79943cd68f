/*
 * Exported to the container as the IRepositoryItemsCollectionFactory; both methods build a
 * RepositoryItemsCollection on the default GUI thread kind, either empty or holding a copy of the
 * given items.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Threading;

namespace Mobile.Domain.Repositories.Collections
{
    [Export(typeof(IRepositoryItemsCollectionFactory))]
    public class RepositoryItemsCollectionFactory : IRepositoryItemsCollectionFactory
    {
        public IRepositoryItemsCollection<T> Create<T>()
        {
            return new RepositoryItemsCollection<T>();
        }

        public IRepositoryItemsCollection<T> Create<T>(IEnumerable<T> items)
        {
            return new RepositoryItemsCollection<T>(items);
        }
    }
}

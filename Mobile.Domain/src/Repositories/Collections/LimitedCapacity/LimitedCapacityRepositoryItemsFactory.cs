/*
 * Container-exported factory that wraps a source collection in a view holding at most capacity
 * items, ranked by the given comparer; each call creates a new view.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Mobile.Domain.Repositories.Collections.LimitedCapacity
{
    [Export(InstanceKind.MultipleInstance, typeof(ILimitedCapacityRepositoryItemsFactory))]
    public class LimitedCapacityRepositoryItemsFactory : ILimitedCapacityRepositoryItemsFactory
    {
        public ILimitedCapacityRepositoryItems<T> Create<T>(IRepositoryItems<T> sourceCollection, int capacity, IComparer<T> orderComparer)
        {
            return new LimitedCapacityRepositoryItems<T>(sourceCollection, capacity, orderComparer);
        }
    }
}

/*
 * Receives change notices for a collection: either a clear, or a batch of added or removed items
 * passed as a read-only collection.
 */
using Mobile.Domain.Application.Events;
using Mobile.Domain.Repositories.Collections.Converting;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Collections
{
    public interface IRepositoryItemsEventsListener<T>
    {
        void OnCollectionCleared();
        void OnItemsAdded(IReadOnlyCollection<T> items);
        void OnItemsRemoved(IReadOnlyCollection<T> items);
    }
}

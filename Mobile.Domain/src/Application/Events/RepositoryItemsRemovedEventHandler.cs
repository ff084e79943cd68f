/*
 * Handler signature receiving a read-only collection of the items that were removed.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Application.Events
{
    public delegate void RepositoryItemsRemovedEventHandler<T>(IReadOnlyCollection<T> removedItems);
}

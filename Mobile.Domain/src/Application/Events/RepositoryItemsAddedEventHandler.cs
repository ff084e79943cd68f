/*
 * Handler signature receiving a read-only collection of the items that were added.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Application.Events
{
    public delegate void RepositoryItemsAddedEventHandler<T>(IReadOnlyCollection<T> newItems);
}

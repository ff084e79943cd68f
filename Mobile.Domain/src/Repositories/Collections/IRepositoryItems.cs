using System;
using System.Collections.Generic;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Repositories.Collections
{
    /// <summary>
    /// Read side of a repository collection: its items and the events of their changes.
    /// </summary>
    public interface IRepositoryItems<T> : IReadOnlyCollection<T>
    {
        event Action Cleared;
        event RepositoryItemsAddedEventHandler<T> ItemsAdded;
        event RepositoryItemsRemovedEventHandler<T> ItemsRemoved;
        event Action Changed;
        IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents { get; }
        IEvent<IRepositoryItemsChangedEventListener> ChangedEvent { get; }
    }
}

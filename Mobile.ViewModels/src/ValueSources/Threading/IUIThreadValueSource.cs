/*
 * Declares a read-only value with two invalidation channels: an IEvent of listeners and a plain
 * Action event.
 */
using Mobile.Domain.Application.Events;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public interface IUIThreadValueSource<T>
    {
        T Value { get; }
        IEvent<IInvalidatedEventListener> InvalidatedEvent { get; }
        event Action Invalidated;
    }
}

/*
 * A read-only, covariant value holder that signals invalidation both as a plain event and through
 * an IEvent of listeners.
 */
using System;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.ValueSources
{
    public interface IValueSource<out TValue>
    {
        TValue Value { get; }
        event Action Invalidated;
        IEvent<IInvalidatedEventListener> InvalidatedEvent { get; }
    }
}

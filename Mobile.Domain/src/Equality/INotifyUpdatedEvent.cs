/*
 * Exposes an updated event typed for updated-event listeners.
 */
using Mobile.Domain.Application.Events;
using Mobile.Domain.Listeners;

namespace Mobile.Domain.Equality
{
    public interface INotifyUpdatedEvent
    {
        IEvent<IUpdatedEventListener> UpdatedEvent { get; }
    }
}

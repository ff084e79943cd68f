/*
 * Adapts the untyped handler interface to a strongly typed one: Handle casts the incoming event to
 * TEvent and passes it to the subclass's HandleTypedEvent, while EventType reports which event
 * type the handler expects.
 */
using Mobile.Domain.Analytic.Events;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using System;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    public abstract class AnalyticEventHandlerBase<TEvent> : IAnalyticEventHandler
        where TEvent : IAnalyticEvent
    {
        public IInternalAnalyticEvent[] Handle(IAnalyticEvent analyticEvent)
        {
            // An event that is not a TEvent makes this cast throw InvalidCastException.
            return HandleTypedEvent((TEvent)analyticEvent);
        }

        protected abstract IInternalAnalyticEvent[] HandleTypedEvent(TEvent analyticEvent);

        public Type EventType { get; } = typeof(TEvent);
    }
}

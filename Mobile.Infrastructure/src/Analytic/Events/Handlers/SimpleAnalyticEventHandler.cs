/*
 * Turns a typed domain event into one named internal analytic event using property setters
 * registered ahead of time. Registration methods append setters to a list and return the handler
 * for chaining. HandleTypedEvent then creates a fresh event on every call and runs all setters in
 * registration order. Getters and providers are therefore evaluated against each incoming event
 * and the providers' current state.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Analytic.Events;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    public class SimpleAnalyticEventHandler<TEvent> : AnalyticEventHandlerBase<TEvent>
        where TEvent : IAnalyticEvent
    {
        private readonly string _eventName;
        /// <summary>
        /// Each setter receives both the event being built and the source event, so plain getters
        /// and providers share one ordered pipeline.
        /// </summary>
        private readonly List<Action<InternalAnalyticEvent, TEvent>> _propertySetters = new List<Action<InternalAnalyticEvent, TEvent>>();

        public SimpleAnalyticEventHandler(string eventName)
        {
            _eventName = eventName;
        }

        protected override IInternalAnalyticEvent[] HandleTypedEvent(TEvent analyticEvent)
        {
            var internalAnalyticEvent = InternalAnalyticEvent.Create(_eventName);

            foreach (var propertySetter in _propertySetters)
            {
                propertySetter(internalAnalyticEvent, analyticEvent);
            }

            // Always a single-element array holding the one event built above.
            return new IInternalAnalyticEvent[] {internalAnalyticEvent};
        }

        public SimpleAnalyticEventHandler<TEvent> AddProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            _propertySetters.Add((internalAnalyticEvent, analyticEvent) =>
                                 {
                                     internalAnalyticEvent.AddProperty(propertyName, propertyGetter(analyticEvent));
                                 });
            return this;
        }

        public SimpleAnalyticEventHandler<TEvent> AddOptionalProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            _propertySetters.Add((internalAnalyticEvent, analyticEvent) =>
                                 {
                                     // A null result from the getter becomes "unknown" here, while
                                     // AddProperty keeps null.
                                     internalAnalyticEvent.AddOptionalProperty(propertyName, propertyGetter(analyticEvent));
                                 });
            return this;
        }

        public SimpleAnalyticEventHandler<TEvent> AddProperties(IInternalAnalyticEventPropertiesProvider provider)
        {
            _propertySetters.Add((internalAnalyticEvent, analyticEvent) =>
                                 {
                                     provider.AddPropertiesTo(internalAnalyticEvent);
                                 });
            return this;
        }
    }
}

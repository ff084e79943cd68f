/*
 * Collects handler configuration as a list of deferred steps and builds a new
 * SimpleAnalyticEventHandler from them on each Create call. The With methods only record steps and
 * return the factory for chaining. Create names the handler and replays every recorded step in
 * order, so the handler's properties appear in the order they were configured.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Analytic.Events;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    public class SingleAnalyticEventHandlerConfigurableFactory<TEvent>
        : ISingleAnalyticEventHandlerConfigurableFactory<TEvent>, ISingleIAnalyticEventHandlerFactory
        where TEvent : IAnalyticEvent
    {
        private readonly string _name;
        /// <summary>
        /// Steps are only ever appended; a With call made after Create affects handlers created
        /// later, not ones already returned.
        /// </summary>
        private readonly List<Action<SimpleAnalyticEventHandler<TEvent>>> _handlerInitializers = new List<Action<SimpleAnalyticEventHandler<TEvent>>>();

        public SingleAnalyticEventHandlerConfigurableFactory(string name)
        {
            _name = name;
        }

        public IAnalyticEventHandler Create()
        {
            // Each call builds a separate handler, so handlers never share setter lists.
            var handler = new SimpleAnalyticEventHandler<TEvent>(_name);

            foreach (var handlerInitializer in _handlerInitializers)
            {
                handlerInitializer(handler);
            }

            return handler;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            _handlerInitializers.Add(handler =>
                                     {
                                         handler.AddProperty(propertyName, propertyGetter);
                                     });
            return this;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithOptionalProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            _handlerInitializers.Add(handler =>
                                     {
                                         // The null-to-"unknown" substitution happens later, when
                                         // the built handler processes an event, not here.
                                         handler.AddOptionalProperty(propertyName, propertyGetter);
                                     });
            return this;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperties(IInternalAnalyticEventPropertiesProvider provider)
        {
            _handlerInitializers.Add(handler =>
                                     {
                                         handler.AddProperties(provider);
                                     });
            return this;
        }
    }
}

/*
 * Declares a fluent builder for one event type's handler: each With method returns this interface
 * so calls chain, getters read values from the typed event, and the inherited Create yields the
 * handler.
 */
using System;
using Mobile.Domain.Analytic.Events;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    /// <summary>
    /// TEvent is covariant, so a factory for a derived event type fits where one for its base is
    /// expected.
    /// </summary>
    public interface ISingleAnalyticEventHandlerConfigurableFactory<out TEvent> : ISingleIAnalyticEventHandlerFactory where TEvent : IAnalyticEvent
    {
        ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperty(string propertyName, Func<TEvent, object> propertyGetter);
        ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithOptionalProperty(string propertyName, Func<TEvent, object> propertyGetter);
        ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperties(IInternalAnalyticEventPropertiesProvider provider);
    }
}

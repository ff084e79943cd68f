/*
 * Describes a named event carrying a sequence of properties, where each Add method returns an
 * IInternalAnalyticEvent so calls can chain. AddProperties takes a provider whose own method
 * accepts this same event type to add into.
 */
using System.Collections.Generic;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents
{
    public interface IInternalAnalyticEvent
    {
        string Name { get; }
        IEnumerable<AnalyticEventProperty> Properties { get; }

        IInternalAnalyticEvent AddOptionalProperty(string name, object value);
        IInternalAnalyticEvent AddProperty(string name, object value);
        IInternalAnalyticEvent AddProperties(IInternalAnalyticEventPropertiesProvider propertiesProvider);
    }
}

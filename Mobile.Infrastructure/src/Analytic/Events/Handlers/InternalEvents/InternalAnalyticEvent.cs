/*
 * Builds a named analytic event as an ordered list of name-value properties through chainable Add
 * methods, and lets providers append their own properties. Instances come only from Create.
 */
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents
{
    public class InternalAnalyticEvent : IInternalAnalyticEvent
    {
        /// <summary>
        /// Properties keep insertion order and are never deduplicated, so adding the same name
        /// twice stores two entries.
        /// </summary>
        private readonly List<AnalyticEventProperty> _properties = new List<AnalyticEventProperty>();

        private InternalAnalyticEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IEnumerable<AnalyticEventProperty> Properties => _properties;

        public IInternalAnalyticEvent AddOptionalProperty(string name, object value)
        {
            // A null value is replaced by the text "unknown"; non-null values, including empty
            // strings, pass through unchanged.
            return AddProperty(name, value ?? "unknown");
        }

        public IInternalAnalyticEvent AddProperty(string name, object value)
        {
            _properties.Add(new AnalyticEventProperty(name, value));
            return this;
        }

        public IInternalAnalyticEvent AddProperties(IInternalAnalyticEventPropertiesProvider propertiesProvider)
        {
            propertiesProvider.AddPropertiesTo(this);
            return this;
        }

        public static InternalAnalyticEvent Create(string name)
        {
            return new InternalAnalyticEvent(name);
        }

        public override string ToString()
        {
            return $"<{Name}>[{Properties.JoinToString(", ")}]";
        }
    }
}

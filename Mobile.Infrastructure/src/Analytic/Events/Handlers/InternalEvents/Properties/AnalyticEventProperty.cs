/*
 * Immutable name-value pair of an analytic event; ToString renders it as "name = value", e.g.
 * "account = unknown".
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties
{
    public class AnalyticEventProperty
    {
        public AnalyticEventProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }

        public override string ToString()
        {
            return $"{Name} = {Value}";
        }
    }
}

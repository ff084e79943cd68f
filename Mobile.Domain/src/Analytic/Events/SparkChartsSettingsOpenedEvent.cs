/*
 * Immutable analytic event storing one time-period string, not a typed period, without validation.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class SparkChartsSettingsOpenedEvent : IAnalyticEvent
    {
        public SparkChartsSettingsOpenedEvent(string timePeriod)
        {
            TimePeriod = timePeriod;
        }

        public string TimePeriod { get; }
    }
}

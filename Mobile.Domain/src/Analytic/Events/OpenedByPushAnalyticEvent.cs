/*
 * Analytic event implementing the anonymous and single-event markers; it stores one event-type
 * string without checks.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class OpenedByPushAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public OpenedByPushAnalyticEvent(string eventType)
        {
            EventType = eventType;
        }

        public string EventType { get; }
    }
}

/*
 * Immutable analytic event storing only a method string, kept exactly as passed.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class WatchlistCreatedAnalyticEvent : IAnalyticEvent
    {
        public WatchlistCreatedAnalyticEvent(string method)
        {
            Method = method;
        }

        public string Method { get; }
    }
}

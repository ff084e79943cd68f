/*
 * Immutable analytic event keeping one method string, stored without validation.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class PriceAlertRemovedAnalyticEvent : IAnalyticEvent
    {
        public PriceAlertRemovedAnalyticEvent(string method)
        {
            Method = method;
        }

        public string Method { get; }
    }
}

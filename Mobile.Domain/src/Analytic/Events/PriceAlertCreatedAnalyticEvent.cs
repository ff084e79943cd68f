/*
 * Immutable analytic event holding a method string and a symbol name, stored as passed with no
 * null or format checks.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class PriceAlertCreatedAnalyticEvent : IAnalyticEvent
    {
        public PriceAlertCreatedAnalyticEvent(string method, string symbolName)
        {
            Method = method;
            SymbolName = symbolName;
        }

        public string Method { get; }
        public string SymbolName { get; }
    }
}

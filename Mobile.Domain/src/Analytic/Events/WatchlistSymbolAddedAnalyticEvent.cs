/*
 * Immutable analytic event holding a method, count, asset class and symbol name; the count is a
 * plain int, and no value is validated.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class WatchlistSymbolAddedAnalyticEvent : IAnalyticEvent
    {
        public WatchlistSymbolAddedAnalyticEvent(string method, int count, string assetClass, string symbolName)
        {
            Method = method;
            Count = count;
            AssetClass = assetClass;
            SymbolName = symbolName;
        }

        public string Method { get; }
        public int Count { get; }
        public string AssetClass { get; }
        public string SymbolName { get; }
    }
}

using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// One subscription to the cached market depth of a symbol, with the spot quote subscription it holds.
    /// </summary>
    public class CachedMarketDepthSubscriptionKey : ISubscriptionKey
    {
        public CachedMarketDepthSubscriptionKey(ISymbol symbolModel, int contextId, ISubscription spotQuotesSubscription)
        {
            SymbolModel = symbolModel;
            ContextId = contextId;
            SpotQuotesSubscription = spotQuotesSubscription;
        }

        public ISymbol SymbolModel { get; }

        public int ContextId { get; }

        public ISubscription SpotQuotesSubscription { get; }

        public string GetStringRepresentationForLogger()
        {
            return SymbolModel?.Name + " (context " + ContextId + ")";
        }
    }

    /// <summary>
    /// A spot quote subscription that holds nothing.
    /// </summary>
    public sealed class EmptySpotQuotesSubscription : ISubscription
    {
        public static readonly EmptySpotQuotesSubscription Instance = new EmptySpotQuotesSubscription();

        private EmptySpotQuotesSubscription()
        {
        }

        public void Unsubscribe()
        {
        }
    }
}

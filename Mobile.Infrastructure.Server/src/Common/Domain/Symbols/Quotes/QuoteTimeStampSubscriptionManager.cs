using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Hands out a subscription per call; the chart sources hold it for as long as they follow a
    /// symbol and drop it when they stop.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IQuoteTimeStampSubscriptionManager))]
    public sealed class QuoteTimeStampSubscriptionManager : IQuoteTimeStampSubscriptionManager
    {
        public IQuoteTimestampSubscriptionWithEvent Subscribe(long symbolId)
        {
            return new QuoteTimestampSubscription(symbolId);
        }

        private sealed class QuoteTimestampSubscription : IQuoteTimestampSubscriptionWithEvent
        {
            public QuoteTimestampSubscription(long symbolId)
            {
                SymbolId = symbolId;
            }

            public long SymbolId { get; }
        }
    }
}

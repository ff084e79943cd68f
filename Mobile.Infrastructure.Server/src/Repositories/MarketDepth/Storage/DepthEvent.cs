using System.Collections.Generic;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    /// <summary>
    /// A change of one side of the order book: entries added or replaced, and entries removed.
    /// </summary>
    public sealed class DepthEvent
    {
        public DepthEvent(IReadOnlyCollection<DepthQuote> newQuotes, IReadOnlyCollection<long> deletedQuoteIds)
        {
            NewQuotes = newQuotes;
            DeletedQuoteIds = deletedQuoteIds;
        }

        public IReadOnlyCollection<DepthQuote> NewQuotes { get; }

        public IReadOnlyCollection<long> DeletedQuoteIds { get; }
    }
}

/*
 * Contract for a source that raises an event for each received quote.
 */
using System;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
    public interface ISpotQuoteReceiveClient
    {
        event Action<ISpotQuote> QuoteReceived;
    }
}

/*
 * Tries to get a close price from a spot quote and symbol quotes, returning false on failure.
 */
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface IQuoteClosePriceProvider
    {
        bool TryGetClosePrice(ISpotQuote spotQuote, ISymbolQuotes symbolQuotes, out decimal closePrice);
    }
}

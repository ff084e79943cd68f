/*
 * Picks a close price from the bid: the spot quote's bid when it has one, otherwise the symbol's
 * stored bid, and returns false with a zero price when neither bid is set.
 */
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TrendBars;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.ChartSource
{
    [Export(InstanceKind.SingleInstance, typeof(IQuoteClosePriceProvider))]
    public class QuoteClosePriceProvider : IQuoteClosePriceProvider
    {
        #region Implementation of IQuoteClosePriceProvider

        public bool TryGetClosePrice(ISpotQuote spotQuote, ISymbolQuotes symbolQuotes, out decimal closePrice)
        {
            if (spotQuote.Bid.HasValue)
            {
                closePrice = spotQuote.Bid.Value;
            }
            else
            {
                // The stored bid is unwrapped through two Value layers: the nullable and the value
                // it holds.
                if (!symbolQuotes.Bid.HasValue)
                {
                    closePrice = default(decimal);
                    return false;
                }

                closePrice = symbolQuotes.Bid.Value.Value;
            }

            return true;
        }

        #endregion
    }
}

/*
 * Reads the symbol's current bid or ask directly, with nothing added. HasSpotQuote calls
 * GetSpotQuote and checks HasValue, so the two always agree.
 */
using System;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// Takes the symbol's own last bid or ask, with no shift applied.
    /// </summary>
    public class SimpleShiftedQuotesProvider : IShiftedQuotesProvider
    {
        public Quote? GetSpotQuote(ISymbol symbol, SpotPriceType spotPriceType)
        {
            switch (spotPriceType)
            {
                case SpotPriceType.Bid:
                    return symbol.Bid;
                case SpotPriceType.Ask:
                    return symbol.Ask;
                // Offer shares Ask's value and so takes the Ask case; only undefined values reach
                // this line.
                default:
                    throw new ArgumentOutOfRangeException(nameof(spotPriceType), spotPriceType, null);
            }
        }

        public bool HasSpotQuote(ISymbol symbol, SpotPriceType spotPriceType)
        {
            return GetSpotQuote(symbol, spotPriceType).HasValue;
        }
    }
}

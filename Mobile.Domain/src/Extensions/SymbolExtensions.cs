/*
 * Reads a symbol's Bid or Ask quote, chosen by spot price type; the quote may be null. Any other
 * type value throws an ArgumentOutOfRangeException that carries that value.
 */
namespace Mobile.Domain.Extensions
{
    using System;

    using Symbols;
    using Symbols.Quotes;

    public static class SymbolExtensions
    {
        public static Quote? GetSpotQuote(this ISymbol symbol, SpotPriceType spotPriceType)
        {
            switch (spotPriceType)
            {
                case SpotPriceType.Bid:
                    return symbol.Bid;
                case SpotPriceType.Ask:
                    return symbol.Ask;
                default:
                    throw new ArgumentOutOfRangeException(nameof(spotPriceType), spotPriceType, null);
            }
        }
    }
}

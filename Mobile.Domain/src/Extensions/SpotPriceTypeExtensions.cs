/*
 * Maps the spot price types Bid and Ask to the matching QuoteType; any other value throws an
 * ArgumentOutOfRangeException that carries that value.
 */
namespace Mobile.Domain.Extensions
{
    using System;

    using Symbols;

    public static class SpotPriceTypeExtensions
    {
        public static QuoteType ToQuoteType(this SpotPriceType spotPriceType)
        {
            switch (spotPriceType)
            {
                case SpotPriceType.Bid:
                    return QuoteType.Bid;
                case SpotPriceType.Ask:
                    return QuoteType.Ask;
                default:
                    throw new ArgumentOutOfRangeException(nameof(spotPriceType), spotPriceType, null);
            }
        }
    }
}

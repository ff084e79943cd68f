/*
 * Converts between Quote and raw decimal or double prices, taking DigitsInfo either directly or
 * from a symbol, and formats an optional quote for display.
 */
namespace Mobile.Domain.Extensions
{
    using Symbols;
    using Symbols.Quotes;

    public static class QuoteExtensions
    {
        public static decimal GetDecimalValue(this Quote quote)
        {
            return quote.Value;
        }

        public static Quote ToQuote(this decimal value, DigitsInfo digitsInfo)
        {
            return new Quote(digitsInfo, value);
        }

        /// <summary>
        /// The double is cast to decimal, which throws OverflowException for NaN, for infinities
        /// and for values beyond the decimal range.
        /// </summary>
        public static Quote ToQuote(this double price, DigitsInfo digitsInfo)
        {
            return ToQuote((decimal) price, digitsInfo);
        }

        /// <summary>
        /// A null input gives a null Quote, not a quote built from a default value.
        /// </summary>
        public static Quote? ToQuote(this decimal? value, DigitsInfo digitsInfo)
        {
            return value?.ToQuote(digitsInfo);
        }

        public static Quote ToQuote(this double price, ISymbol symbol)
        {
            return ToQuote(price, symbol.DigitsInfo);
        }

        public static Quote ToQuote(this decimal price, ISymbol symbol)
        {
            return ToQuote(price, symbol.DigitsInfo);
        }

        public static Quote? ToQuote(this decimal? price, ISymbol symbol)
        {
            return price?.ToQuote(symbol.DigitsInfo);
        }

        public static string GetFormattedPriceOrDefault(this Quote? quote, string @default = "-")
        {
            return quote == null ? @default : quote.Value.GetFormattedPrice();
        }
    }
}

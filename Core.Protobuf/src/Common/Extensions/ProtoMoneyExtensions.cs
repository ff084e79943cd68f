/*
 * Static extension helpers that turn a server integer into a decimal, decimal? or double by
 * dividing by a power of ten, always in decimal arithmetic first. The IfSpecified and isSpecified
 * overloads return null whenever the flag is false, ignoring the value.
 */
using System;

namespace Core.Protobuf.Common.Extensions
{
    /// <summary>
    /// Converts the scaled integers the server sends (cents, quotes in 1/100000, precise values in
    /// 1/10^8, percents in 1/100) to decimals and back.
    /// </summary>
    public static class ProtoMoneyExtensions
    {
        private const decimal CentsInUnit = 100m;
        private const decimal QuoteScale = 100000m;
        private const decimal PreciseScale = 100000000m;
        private const decimal ServerPercentScale = 100m;

        /// <summary>
        /// Example: 12345 cents gives 123.45; negative values keep their sign.
        /// </summary>
        public static decimal ToMoneyFromCents(this long cents) => cents / CentsInUnit;

        public static decimal? ToMoneyFromCentsIfSpecified(this long cents, bool isSpecified) => isSpecified ? cents / CentsInUnit : (decimal?)null;

        public static decimal ToMoneyFromPrecise(this long value) => value / PreciseScale;

        /// <summary>
        /// The divisor comes from MoneyDigits: with 2 digits, 12345 becomes 123.45; with 0 digits
        /// the value is returned unchanged.
        /// </summary>
        public static decimal ToMoneyWithPrecision(this IProtoMoneyDigits protoMoneyDigits, long value) => value / Pow10(protoMoneyDigits.MoneyDigits);

        public static decimal? ToMoneyWithPrecisionIfSpecified(this IProtoMoneyDigits protoMoneyDigits, long value, bool isSpecified)
            => isSpecified ? protoMoneyDigits.ToMoneyWithPrecision(value) : (decimal?)null;

        /// <summary>
        /// Dividing in decimal and casting once keeps the scale exact before the single rounding to
        /// double: 123456 becomes 1.23456.
        /// </summary>
        public static double ToDoubleFromServerQuote(this long quote) => (double)(quote / QuoteScale);

        public static double ToDoubleFromServerQuote(this ulong quote) => (double)(quote / QuoteScale);

        public static decimal ToDecimalFromServerQuote(this long quote) => quote / QuoteScale;

        public static decimal? ToDecimalFromServerQuote(this long quote, bool isSpecified) => isSpecified ? quote / QuoteScale : (decimal?)null;

        public static decimal ToPercentFromServerPercent(this long serverPercent) => serverPercent / ServerPercentScale;

        public static decimal ToPercentFromServerPercent(this int serverPercent) => serverPercent / ServerPercentScale;

        /// <summary>
        /// Multiplies 1 by 10 digits times, so 3 gives 1000; above 28 digits the decimal product
        /// overflows and throws OverflowException.
        /// </summary>
        private static decimal Pow10(uint digits)
        {
            var result = 1m;
            for (var i = 0; i < digits; i++)
                result *= 10m;
            return result;
        }
    }
}

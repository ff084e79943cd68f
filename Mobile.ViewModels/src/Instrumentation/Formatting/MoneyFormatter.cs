/*
 * Formats money amounts in the current culture. The sign variants format the absolute value and
 * let WithSignPrefix put the minus, then the currency sign or unit name, in front. The other
 * variants produce the number alone or with the units appended after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    /// <summary>
    /// Money amounts with group separators. "Prefix as sign" puts the currency sign in front
    /// ("-$5.00"); assets without a known sign use their name ("-BTC 5.00"). "Prefix as text"
    /// always uses the name.
    /// </summary>
    public class MoneyFormatter : IMoneyFormatter
    {
        private const int DefaultDigits = 2;

        /// <summary>
        /// Looked up case-insensitively, so "usd" also gets "$".
        /// </summary>
        private static readonly Dictionary<string, string> _currencySigns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "USD", "$" },
            { "EUR", "€" },
            { "GBP", "£" },
            { "JPY", "¥" }
        };

        public string Format(decimal value, bool alwaysWithCents, string units)
        {
            // Example in an English culture: 1234.5 gives "1,234.50" with alwaysWithCents and
            // "1,234.5" without, and any units follow after a space.
            var text = value.ToString(alwaysWithCents ? "#,0.00" : "#,0.##", CultureInfo.CurrentCulture);
            return string.IsNullOrEmpty(units) ? text : text + " " + units;
        }

        public string FormatWithPrecision(decimal value, int digits)
        {
            // Rounded away from zero first, so 2.345 with 2 digits gives 2.35. The N format then
            // adds group separators and pads to the given number of decimals.
            return Math.Round(value, digits, MidpointRounding.AwayFromZero).ToString("N" + digits, CultureInfo.CurrentCulture);
        }

        public string FormatWithPrecisionTrimTrailingZeroes(decimal value, int digits)
        {
            // Example: 1.5 with 3 digits gives "1.5", and 1234 with 0 digits gives "1,234".
            var format = digits > 0 ? "#,0." + new string('#', digits) : "#,0";
            return Math.Round(value, digits, MidpointRounding.AwayFromZero).ToString(format, CultureInfo.CurrentCulture);
        }

        public string FormatWithPrecisionAndPrefixAsSign(decimal value, string units, int digits)
        {
            return WithSignPrefix(value, units, FormatWithPrecision(Math.Abs(value), digits));
        }

        public string FormatWithOptionalPrecisionAndPrefixAsSign(decimal value, string units, int? digits)
        {
            return FormatWithPrecisionAndPrefixAsSign(value, units, digits ?? DefaultDigits);
        }

        public string FormatWithPrefixAsSign(decimal value, string units)
        {
            return FormatWithPrecisionAndPrefixAsSign(value, units, DefaultDigits);
        }

        public string FormatWithPrefixAsText(decimal value, string units)
        {
            var text = FormatWithPrecision(Math.Abs(value), DefaultDigits);
            var prefix = string.IsNullOrEmpty(units) ? string.Empty : units + " ";
            return (value < 0 ? "-" : string.Empty) + prefix + text;
        }

        public string FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(decimal value, string units, int digits)
        {
            return FormatWithPrecisionAndPrefixAsSign(value, units, digits);
        }

        public string FormatWithPrecisionRoundUpAndPrefixAsSign(decimal value, string units, int digits)
        {
            var factor = (decimal)Math.Pow(10, digits);
            // Rounds the absolute value up and keeps the sign: 1.231 with 2 digits is ceil(123.1)
            // = 124 over 100, which is 1.24, and -1.231 becomes -1.24.
            var roundedUp = Math.Sign(value) * Math.Ceiling(Math.Abs(value) * factor) / factor;
            return FormatWithPrecisionAndPrefixAsSign(roundedUp, units, digits);
        }

        private static string WithSignPrefix(decimal value, string units, string absoluteText)
        {
            var minus = value < 0 ? "-" : string.Empty;
            if (string.IsNullOrEmpty(units))
            {
                // Null or empty units give only the signed number, with no separator.
                return minus + absoluteText;
            }

            return _currencySigns.TryGetValue(units, out var sign)
                ? minus + sign + absoluteText
                : minus + units + " " + absoluteText;
        }
    }
}

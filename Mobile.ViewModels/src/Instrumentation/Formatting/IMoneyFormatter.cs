/*
 * Formats decimal amounts for display. The variants differ in fixed or optional precision,
 * trimming of trailing zeros, rounding up, group separators, and whether the sign is written as a
 * prefix symbol or as text.
 */
namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface IMoneyFormatter
    {
        string Format(decimal value, bool alwaysWithCents, string units);
        string FormatWithPrecision(decimal value, int digits);
        string FormatWithPrecisionTrimTrailingZeroes(decimal value, int digits);
        string FormatWithPrecisionAndPrefixAsSign(decimal value, string units, int digits);
        /// <summary>
        /// Here digits is nullable, unlike the other precision variants.
        /// </summary>
        string FormatWithOptionalPrecisionAndPrefixAsSign(decimal value, string units, int? digits);
        string FormatWithPrefixAsSign(decimal value, string units);
        string FormatWithPrefixAsText(decimal value, string units);
        string FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(decimal value, string units, int digits);
        string FormatWithPrecisionRoundUpAndPrefixAsSign(decimal value, string units, int digits);
    }
}

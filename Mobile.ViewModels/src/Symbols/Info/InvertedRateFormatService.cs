/*
 * Formats the reciprocal of a quote price as invariant-culture text. Precision is the symbol's
 * digit count plus the length of the original value's integer part, or general format when the
 * digit count is negative.
 */
using System;
using System.Globalization;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(typeof(IInvertedRateFormatService), InstanceKind.SharedWithinDependency)]
    public class InvertedRateFormatService : IInvertedRateFormatService
    {
        public string FormatInvertedPrice(ISymbol symbolModel, decimal originalValue)
        {
            var format = symbolModel.DigitsInfo.Digits < 0 ? "G" : CreateExtendedFormat(symbolModel, originalValue);
            return (decimal.One / originalValue).ToString(format, CultureInfo.InvariantCulture);
        }

        private static string CreateExtendedFormat(ISymbol symbolModel, decimal value)
        {
            // Example: value 1.2345 with 4 digits truncates to "1" (length 1), which becomes 2
            // because the value exceeds one, giving "F6"; 1/1.2345 then prints as 0.810044. Values
            // of one or below keep the plain length.
            var integerPartCurrentLength = Math.Truncate(value).ToString(CultureInfo.InvariantCulture).Length;
            if (value > decimal.One)
            {
                integerPartCurrentLength++;
            }

            // Checked arithmetic, so an int overflow throws OverflowException instead of wrapping
            // to a negative precision.
            var precision = checked(symbolModel.DigitsInfo.Digits + integerPartCurrentLength);
            return string.Format("F{0}", precision);
        }
    }
}

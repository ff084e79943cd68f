/*
 * Pairs a decimal price with the DigitsInfo of its symbol. Ordering and arithmetic work on the
 * price alone. Text output uses DigitsInfo formatting when a DigitsInfo is present, and invariant
 * culture otherwise.
 */
using System;
using System.Globalization;

namespace Mobile.Domain.Symbols.Quotes
{
    /// <summary>
    /// A price together with the precision of its symbol; quotes compare by price.
    /// </summary>
    public struct Quote : IComparable<Quote>
    {
        public Quote(DigitsInfo digitsInfo, decimal value)
        {
            DigitsInfo = digitsInfo;
            Value = value;
        }

        public DigitsInfo DigitsInfo { get; }

        public decimal Value { get; }

        /// <summary>
        /// Keeps the left DigitsInfo, or the right one when the left has none, so null plus D gives
        /// D. Subtraction follows the same rule.
        /// </summary>
        public static Quote operator +(Quote left, Quote right)
        {
            return new Quote(left.DigitsInfo ?? right.DigitsInfo, left.Value + right.Value);
        }

        public static Quote operator -(Quote left, Quote right)
        {
            return new Quote(left.DigitsInfo ?? right.DigitsInfo, left.Value - right.Value);
        }

        public int CompareTo(Quote other)
        {
            return Value.CompareTo(other.Value);
        }

        public string GetFormattedPrice()
        {
            // A default Quote has a null DigitsInfo and a value of 0, so it prints as 0.
            return DigitsInfo != null ? DigitsInfo.FormatPrice(Value) : Value.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return GetFormattedPrice();
        }
    }
}

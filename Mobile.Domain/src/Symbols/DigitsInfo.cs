using System;
using System.Globalization;

namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// How precise a symbol's prices are: Digits decimals, and the pip at the PipPosition-th decimal
    /// (for EURUSD 5 digits and pip position 4: a pip is 0.0001 and the smallest change 0.00001).
    /// </summary>
    public sealed class DigitsInfo : IEquatable<DigitsInfo>
    {
        public DigitsInfo(int digits, int pipPosition)
        {
            Digits = digits;
            PipPosition = pipPosition;
            PipSize = Pow10(-pipPosition);
            MinimumChange = Pow10(-digits);
        }

        public int Digits { get; }

        public int PipPosition { get; }

        /// <summary>
        /// The price change of one pip.
        /// </summary>
        public decimal PipSize { get; }

        /// <summary>
        /// The smallest price change, one unit of the last digit.
        /// </summary>
        public decimal MinimumChange { get; }

        /// <summary>
        /// Decimals a value in pips can have: the digits below the pip (1 for EURUSD, so 1.5 pips).
        /// </summary>
        public int PointDigits => Math.Max(Digits - PipPosition, 0);

        public decimal RoundPrice(decimal price)
        {
            return Math.Round(price, Digits, MidpointRounding.AwayFromZero);
        }

        public double RoundPrice(double price)
        {
            return Math.Round(price, Digits, MidpointRounding.AwayFromZero);
        }

        public decimal? RoundPrice(decimal? price)
        {
            return price.HasValue ? RoundPrice(price.Value) : (decimal?)null;
        }

        public string FormatPrice(decimal price)
        {
            return RoundPrice(price).ToString("F" + Digits, CultureInfo.InvariantCulture);
        }

        public bool Equals(DigitsInfo other)
        {
            return other != null && other.Digits == Digits && other.PipPosition == PipPosition;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DigitsInfo);
        }

        public override int GetHashCode()
        {
            return Digits * 397 ^ PipPosition;
        }

        private static decimal Pow10(int power)
        {
            var result = 1m;
            for (var i = 0; i < Math.Abs(power); i++)
                result = power < 0 ? result / 10m : result * 10m;
            return result;
        }
    }
}

using System;

namespace Mobile.Domain.Symbols
{
    public static class DigitsInfoExtensions
    {
        /// <summary>
        /// A pip holds 10^PointDigits points (the digits below the pip), so 1.5 pips of a 5-digit
        /// symbol with pip position 4 are 15 points.
        /// </summary>
        public static int ToMarketRangePoints(this decimal pips, DigitsInfo digitsInfo)
        {
            return (int)Math.Round(pips * (decimal)Math.Pow(10, digitsInfo.PointDigits));
        }
    }
}

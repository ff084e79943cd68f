using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels
{
    /// <summary>
    /// Converts between a protection's signed pips distance and its price. Positive pips are in the
    /// trade's favour: above the base price for a buy, below it for a sell.
    /// </summary>
    public static class StaticPriceCalculationService
    {
        public static decimal? CalculatePrice(decimal? pips, TradeSide tradeSide, DigitsInfo digitsInfo, decimal basePrice)
        {
            if (!pips.HasValue)
            {
                return null;
            }

            var price = basePrice + GetSign(tradeSide) * pips.Value * digitsInfo.PipSize;
            return digitsInfo.RoundPrice(price);
        }

        public static decimal CalculatePrice(decimal pips, TradeSide tradeSide, DigitsInfo digitsInfo, decimal basePrice)
        {
            return CalculatePrice((decimal?)pips, tradeSide, digitsInfo, basePrice).Value;
        }

        public static decimal? CalculatePips(decimal? price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal basePrice)
        {
            if (!price.HasValue || digitsInfo.PipSize == 0)
            {
                return null;
            }

            var pips = GetSign(tradeSide) * (price.Value - basePrice) / digitsInfo.PipSize;
            return Math.Round(pips, digitsInfo.PointDigits, MidpointRounding.AwayFromZero);
        }

        private static decimal GetSign(TradeSide tradeSide)
        {
            return tradeSide == TradeSide.Buy ? 1m : -1m;
        }
    }
}

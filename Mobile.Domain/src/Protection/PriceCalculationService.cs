using System;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// For a buy at 1.10000 with a pip of 0.0001, +20 pips is 1.10200 and -20 pips 1.09800; for a sell the
    /// other way round. Prices are rounded to the symbol's digits, pips to its point digits.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPriceCalculationService))]
    public class PriceCalculationService : IPriceCalculationService
    {
        public decimal? CalculatePrice(decimal? pips, TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice)
        {
            if (!pips.HasValue || !entryPrice.HasValue)
                return null;

            var difference = pips.Value * digitsInfo.PipSize;
            var price = tradeSide == TradeSide.Buy ? entryPrice.Value + difference : entryPrice.Value - difference;
            return digitsInfo.RoundPrice(price);
        }

        public decimal? CalculatePips(decimal? price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice)
        {
            if (!price.HasValue || !entryPrice.HasValue)
                return null;

            var difference = tradeSide == TradeSide.Buy ? price.Value - entryPrice.Value : entryPrice.Value - price.Value;
            return Math.Round(difference / digitsInfo.PipSize, digitsInfo.PointDigits, MidpointRounding.AwayFromZero);
        }
    }
}

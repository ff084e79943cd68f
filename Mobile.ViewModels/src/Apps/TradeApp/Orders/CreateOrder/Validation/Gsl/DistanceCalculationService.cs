using System;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    /// <summary>
    /// Points distances count price steps of the symbol; percentage distances are a share of the
    /// base price. The result is rounded up to the symbol's pip precision, so a price at exactly the
    /// minimum still passes. A minimum of 0 is a distance of 0 pips: the price must still lie on its
    /// side of the base price.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDistanceCalculationService))]
    public class DistanceCalculationService : IDistanceCalculationService
    {
        public decimal? CalculateMinDistanceInPips(ISymbol symbol, decimal minDistance, decimal? basePrice)
        {
            if (symbol == null)
            {
                return null;
            }

            var digitsInfo = symbol.DigitsInfo;
            if (digitsInfo.PipSize == 0)
            {
                return null;
            }

            decimal priceDistance;
            if (symbol.DistanceType == SymbolDistanceType.Percentage)
            {
                if (!basePrice.HasValue)
                {
                    return null;
                }

                priceDistance = basePrice.Value * minDistance / 100m;
            }
            else
            {
                priceDistance = minDistance * digitsInfo.MinimumChange;
            }

            var scale = (decimal)Math.Pow(10, digitsInfo.PointDigits);
            return Math.Ceiling(priceDistance / digitsInfo.PipSize * scale) / scale;
        }
    }
}

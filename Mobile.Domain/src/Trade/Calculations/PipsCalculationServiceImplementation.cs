/*
 * Stateless pip arithmetic registered as a container singleton. Every method except
 * CalculatePriceFromPips goes through one division of a price difference by the pip size. Decimal
 * division by zero throws, so a zero pip size makes all of those methods throw
 * DivideByZeroException.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>
    /// A buy gains when the price rises and a sell when it falls: a buy at 1.1000 closed at 1.1025 with a
    /// pip of 0.0001 made 25 pips, a sell made -25.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPipsCalculationService))]
    public class PipsCalculationServiceImplementation : IPipsCalculationService
    {
        public decimal CalculatePipsFromPrice(decimal price, decimal pipSize)
        {
            return price / pipSize;
        }

        public decimal CalculatePriceFromPips(decimal pips, decimal pipSize)
        {
            // Inverse of the division above: 25 pips at 0.0001 gives 0.0025.
            return pips * pipSize;
        }

        public decimal CalculateProfitInPips(TradeSide tradeSide, decimal entryPrice, decimal closePrice, decimal pipSize)
        {
            return CalculateProfitInPips(tradeSide == TradeSide.Buy, entryPrice, closePrice, pipSize);
        }

        public decimal CalculateProfitInPips(bool isBuy, decimal entryPrice, decimal closePrice, decimal pipSize)
        {
            var difference = isBuy ? closePrice - entryPrice : entryPrice - closePrice;
            return CalculatePipsFromPrice(difference, pipSize);
        }

        public decimal CalculateAbsoluteDistanceInPips(decimal firstPrice, decimal secondPrice, decimal pipSize)
        {
            // The order of the two prices does not matter: 1.1000 and 1.0980 at 0.0001 give 20
            // either way.
            return Math.Abs(CalculatePipsFromPrice(firstPrice - secondPrice, pipSize));
        }

        public decimal CalculateDistanceInPipsForProtection(decimal entryPrice, decimal protectionPrice, decimal pipSize)
        {
            // The protection distance is the plain absolute distance, so it stays unsigned whether
            // the protection sits above or below entry.
            return CalculateAbsoluteDistanceInPips(entryPrice, protectionPrice, pipSize);
        }
    }
}

/*
 * Each pip figure uses a pip size that the caller passes in. The profit variants take the side as
 * either a TradeSide or an isBuy flag, and the two distance variants give unsigned results.
 */
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>
    /// Conversions between price differences and pips.
    /// </summary>
    public interface IPipsCalculationService
    {
        decimal CalculatePipsFromPrice(decimal price, decimal pipSize);

        decimal CalculatePriceFromPips(decimal pips, decimal pipSize);

        /// <summary>
        /// Same calculation as the bool overload, with the side given as an enum.
        /// </summary>
        decimal CalculateProfitInPips(TradeSide tradeSide, decimal entryPrice, decimal closePrice, decimal pipSize);

        decimal CalculateProfitInPips(bool isBuy, decimal entryPrice, decimal closePrice, decimal pipSize);

        decimal CalculateAbsoluteDistanceInPips(decimal firstPrice, decimal secondPrice, decimal pipSize);

        decimal CalculateDistanceInPipsForProtection(decimal entryPrice, decimal protectionPrice, decimal pipSize);
    }
}

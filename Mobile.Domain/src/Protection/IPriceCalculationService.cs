using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// Converts a protection between a price and a distance in pips from the entry price. Pips count in the
    /// profit direction of the side: positive for a take profit, negative for a stop loss.
    /// </summary>
    public interface IPriceCalculationService
    {
        decimal? CalculatePrice(decimal? pips, TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice);

        decimal? CalculatePips(decimal? price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice);
    }
}

using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    public interface IDistanceCalculationService
    {
        /// <summary>
        /// The symbol's minimal distance in pips from the base price; null when there is no symbol
        /// or a percentage distance has no base price.
        /// </summary>
        decimal? CalculateMinDistanceInPips(ISymbol symbol, decimal minDistance, decimal? basePrice);
    }
}

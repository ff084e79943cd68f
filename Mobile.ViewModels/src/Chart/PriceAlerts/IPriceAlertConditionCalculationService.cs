/*
 * Works out the condition type for a price, symbol and quote type; the result is nullable.
 */
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IPriceAlertConditionCalculationService
    {
        ConditionType? Calculate(decimal price,
            ISymbol symbol,
            QuoteType quoteType);
    }
}

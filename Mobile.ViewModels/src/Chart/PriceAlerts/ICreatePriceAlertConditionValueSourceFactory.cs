/*
 * Creates a condition value source for a new alert from the symbol, the quote type and a
 * horizontal line.
 */
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface ICreatePriceAlertConditionValueSourceFactory
    {
        ICreatePriceAlertConditionValueSource Create(ISymbol symbol,
            QuoteType quoteType,
            IHorizontalLine horizontalLine);
    }
}

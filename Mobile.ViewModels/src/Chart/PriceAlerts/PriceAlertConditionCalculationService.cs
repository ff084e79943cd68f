/*
 * Compares an alert price with the symbol's current Ask or Bid to pick the alert condition.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    [Export(InstanceKind.Singleton, typeof(IPriceAlertConditionCalculationService))]
    public class PriceAlertConditionCalculationService: IPriceAlertConditionCalculationService
    {
        public ConditionType? Calculate(decimal price, ISymbol symbol, QuoteType quoteType)
        {
            // Any quote type other than Ask uses the bid.
            decimal? quote = quoteType == QuoteType.Ask ? symbol.Ask?.Value : symbol.Bid?.Value;
            
            if (!quote.HasValue) return null;
            
            // Strictly greater gives Above, so a price equal to the quote gives Below. For
            // example, with a bid of 1.1000, a price of 1.1005 gives Above.
            return price > quote ? ConditionType.Above : ConditionType.Below;
        }
    }
}

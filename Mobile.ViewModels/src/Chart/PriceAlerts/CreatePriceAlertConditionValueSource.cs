/*
 * Computes, for a horizontal line being turned into a price alert, whether the alert condition is
 * Above or Below the current quote. The result is recomputed on demand, and OnQuotesChanged
 * invalidates it only for quote updates that include this source's quote type.
 */
using System.Numerics;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public partial class CreatePriceAlertConditionValueSource: ValueSourcePerDependency<ConditionType?>, ICreatePriceAlertConditionValueSource
    {
        private readonly IHorizontalLine _horizontalLine;
        private readonly IPriceAlertConditionCalculationService _priceAlertConditionCalculationService;
        private readonly QuoteType _quoteType;
        private readonly ISymbol _symbol;

        protected override ConditionType? CalculateValue()
        {
            // A line without a price gives no condition rather than a default.
            if (!_horizontalLine.Price.HasValue) return null;

            decimal price = _horizontalLine.Price.Value.ToDecimal();
            // The line's double price is converted to decimal before it is compared with the
            // quote.
            return _priceAlertConditionCalculationService.Calculate(price, _symbol, _quoteType);
        }

        private void OnQuotesChanged(QuoteType updatedQuoteType)
        {
            // QuoteType is tested as bit flags. If this source tracks Ask and an update carries
            // only the Bid flag, the cached condition is kept.
            if (!updatedQuoteType.HasBitFlag(_quoteType))
                return;

            Invalidate();
        }
    }
}

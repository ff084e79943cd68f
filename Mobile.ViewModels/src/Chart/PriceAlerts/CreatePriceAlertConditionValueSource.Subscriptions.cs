/*
 * Wires a main-thread condition source for an alert that is being created. It invalidates when the
 * horizontal line's price changes and passes the symbol's quote changes to OnQuotesChanged.
 * Dispose removes both handlers before base disposal.
 */
using Core.Tools.Threading;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public partial class CreatePriceAlertConditionValueSource
    {
        public CreatePriceAlertConditionValueSource(ISymbol symbol, QuoteType quoteType, IHorizontalLine horizontalLine,
                                                    IPriceAlertConditionCalculationService priceAlertConditionCalculationService) : base(ThreadKind.Main)
        {
            _symbol = symbol;
            _quoteType = quoteType;
            _horizontalLine = horizontalLine;
            _priceAlertConditionCalculationService = priceAlertConditionCalculationService;
            // The symbol and the line are dereferenced directly, so both must be non-null.
            _symbol.QuotesChanged += OnQuotesChanged;
            _horizontalLine.PriceChanged += Invalidate;
        }

        public override void Dispose()
        {
            _symbol.QuotesChanged -= OnQuotesChanged;
            _horizontalLine.PriceChanged -= Invalidate;
            base.Dispose();
        }
    }
}

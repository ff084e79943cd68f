/*
 * Formats the prices of a long or short BBSP target for display, reading the current target and
 * symbol on every get. The target and pivot values come from the target data. The entry price is
 * the live ask or bid, picked by the target's direction. Changes to the target re-raise all three
 * values, and quote changes re-raise only the entry price. Dispose removes the three handlers that
 * the constructor added.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort
{
    /// <summary>
    /// Prices of a long or short target in the symbol's format. The entry is the current quote a
    /// trade in the target's direction opens at. The target data carry only the target and pivot
    /// prices, so the max, min, alternative and confirmation prices stay empty.
    /// </summary>
    public class BbspLongShortTargetPricesViewModel : ViewModel, IBbspLongShortTargetPricesViewModel
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ITargetContext<IBbspTarget> _targetContext;

        public BbspLongShortTargetPricesViewModel(ISymbolContext symbolContext, ITargetContext<IBbspTarget> targetContext)
        {
            _symbolContext = symbolContext;
            _targetContext = targetContext;
            _targetContext.TargetChanged += OnTargetChanged;
            // A new target and an update to the current target are handled alike, since either can
            // change every derived price.
            _targetContext.TargetUpdated += OnTargetChanged;
            _symbolContext.QuotesChanged += OnQuotesChanged;
        }

        public string EntryPrice
        {
            get
            {
                var symbol = _symbolContext.Value;
                var isRising = _targetContext.Target?.Data?.IsRising;
                // A rising target enters at the ask and a falling one at the bid. With no
                // direction or no symbol there is no entry, and the result is an empty string.
                var quote = isRising == null || symbol == null ? null : isRising.Value ? symbol.Ask : symbol.Bid;
                return Format(quote?.Value);
            }
        }

        public string TargetPrice => Format(_targetContext.Target?.Data?.Target);
        public string MaxTargetPrice => string.Empty;
        public string MinTargetPrice => string.Empty;
        public string AlternativeTargetPrice => string.Empty;
        public string ConfirmationPrice => string.Empty;
        public string PivotPrice => Format(_targetContext.Target?.Data?.Pivot);

        private string Format(decimal? price)
        {
            if (price == null)
            {
                return string.Empty;
            }
            var symbol = _symbolContext.Value;
            // With a symbol, the price uses its digit formatting; otherwise it falls back to the
            // plain decimal ToString.
            return symbol != null ? symbol.DigitsInfo.FormatPrice(price.Value) : price.Value.ToString();
        }

        private void OnQuotesChanged(QuoteType quoteType)
        {
            // The quote type is ignored, so any quote change refreshes the entry price, whichever
            // side moved.
            RaisePropertyChanged(nameof(EntryPrice));
        }

        private void OnTargetChanged()
        {
            // The entry is raised here as well because the direction, and with it the quote side,
            // may have changed.
            RaisePropertyChanged(nameof(EntryPrice));
            RaisePropertyChanged(nameof(TargetPrice));
            RaisePropertyChanged(nameof(PivotPrice));
        }

        public void Dispose()
        {
            _targetContext.TargetChanged -= OnTargetChanged;
            _targetContext.TargetUpdated -= OnTargetChanged;
            _symbolContext.QuotesChanged -= OnQuotesChanged;
        }
    }
}

/*
 * Formats the levels of a neutral BBSP target. The target price is shown as the resistance and the
 * pivot as the support; the second and third levels are empty. It reads the target and symbol on
 * every get. Target changes and updates re-raise both prices. There is no quote subscription,
 * because nothing here depends on live quotes.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral
{
    /// <summary>
    /// Levels of a neutral target in the symbol's format: the target price is the primary
    /// resistance and the pivot the primary support; the data carry no further levels.
    /// </summary>
    public class BbspNeutralTargetPricesViewModel : ViewModel, IBbspNeutralTargetPricesViewModel
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ITargetContext<IBbspTarget> _targetContext;

        public BbspNeutralTargetPricesViewModel(ISymbolContext symbolContext, ITargetContext<IBbspTarget> targetContext)
        {
            _symbolContext = symbolContext;
            _targetContext = targetContext;
            _targetContext.TargetChanged += OnTargetChanged;
            // A new target and an update to the current one share the same handler.
            _targetContext.TargetUpdated += OnTargetChanged;
        }

        public string ResistPrice => Format(_targetContext.Target?.Data?.Target);
        public string Resist2Price => string.Empty;
        public string Resist3Price => string.Empty;

        public string SupportPrice => Format(_targetContext.Target?.Data?.Pivot);
        public string Support2Price => string.Empty;
        public string Support3Price => string.Empty;

        private string Format(decimal? price)
        {
            if (price == null)
            {
                return string.Empty;
            }
            var symbol = _symbolContext?.Value;
            // The symbol context is allowed to be null here. Without a symbol the raw decimal
            // ToString is used instead of the symbol's digit format.
            return symbol != null ? symbol.DigitsInfo.FormatPrice(price.Value) : price.Value.ToString();
        }

        private void OnTargetChanged()
        {
            RaisePropertyChanged(nameof(ResistPrice));
            // Only the two prices backed by data are raised; the empty levels never change.
            RaisePropertyChanged(nameof(SupportPrice));
        }

        public void Dispose()
        {
            _targetContext.TargetChanged -= OnTargetChanged;
            _targetContext.TargetUpdated -= OnTargetChanged;
        }
    }
}

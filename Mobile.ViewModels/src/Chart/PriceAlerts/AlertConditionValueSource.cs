/*
 * A main-thread value source for a price alert's condition type. It recalculates when the alert
 * price source invalidates, when the current symbol's quotes change and when the wrapper replaces
 * its main-thread symbol. On replacement it moves its quote subscription from the old symbol to
 * the new one.
 */
using Core.Tools.Threading;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Symbol;
using ConditionType = Mobile.Domain.CId.EmailAlerts.PriceAlerts.ConditionType;
using QuoteType = Mobile.Domain.Symbols.QuoteType;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// The alert's own condition, except while its price is being dragged: then the condition is
    /// worked out from the dragged price against the current quote of the alert's side.
    /// </summary>
    public class AlertConditionValueSource : ValueSourcePerDependency<ConditionType>, IAlertConditionValueSource
    {
        private readonly IAlertPriceValueSource _alertPriceValueSource;
        private readonly IPriceAlert _priceAlert;
        private readonly IPriceAlertConditionCalculationService _priceAlertConditionCalculationService;
        private readonly IChartSymbolWrapper _symbolWrapper;
        /// <summary>
        /// This holds the symbol the quote handler was added to, so unsubscribing always reaches
        /// that same object even after the wrapper has moved on. It can be null, and every use
        /// guards for that.
        /// </summary>
        private ISymbol _symbol;

        public AlertConditionValueSource(IChartSymbolWrapper symbolWrapper, IPriceAlert priceAlert, IAlertPriceValueSource alertPriceValueSource,
                                         IPriceAlertConditionCalculationService priceAlertConditionCalculationService)
            : base(ThreadKind.Main)
        {
            _symbolWrapper = symbolWrapper;
            _priceAlert = priceAlert;
            _alertPriceValueSource = alertPriceValueSource;
            _priceAlertConditionCalculationService = priceAlertConditionCalculationService;
            _symbol = symbolWrapper.MainThreadSymbol;

            _alertPriceValueSource.Invalidated += Invalidate;
            _symbolWrapper.MainThreadReplaced += OnMainThreadSymbolReplaced;
            SubscribeToSymbol();
        }

        protected override ConditionType CalculateValue()
        {
            // IsDirty false means the price is not being dragged. Without a symbol there is no
            // quote to compare against, so both cases give the stored condition.
            if (!_alertPriceValueSource.IsDirty || _symbol == null)
            {
                return _priceAlert.ConditionType;
            }

            // The dragged price is cast to decimal for the service. A null result from the service
            // also falls back to the alert's stored condition.
            return _priceAlertConditionCalculationService.Calculate((decimal)_alertPriceValueSource.Value, _symbol, _priceAlert.QuoteType)
                   ?? _priceAlert.ConditionType;
        }

        /// <summary>
        /// The quote type is ignored, so a change on either side triggers a recalculation.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        private void OnMainThreadSymbolReplaced()
        {
            // The old symbol must be unsubscribed before the field is overwritten. Otherwise its
            // handler would stay attached and could no longer be removed.
            UnsubscribeFromSymbol();
            _symbol = _symbolWrapper.MainThreadSymbol;
            SubscribeToSymbol();
            Invalidate();
        }

        private void SubscribeToSymbol()
        {
            if (_symbol != null)
            {
                _symbol.QuotesChanged += OnQuotesChanged;
            }
        }

        private void UnsubscribeFromSymbol()
        {
            if (_symbol != null)
            {
                _symbol.QuotesChanged -= OnQuotesChanged;
            }
        }

        /// <summary>
        /// Every subscription is undone here, including the one on whichever symbol is current at
        /// the time.
        /// </summary>
        public override void Dispose()
        {
            _alertPriceValueSource.Invalidated -= Invalidate;
            _symbolWrapper.MainThreadReplaced -= OnMainThreadSymbolReplaced;
            UnsubscribeFromSymbol();
            base.Dispose();
        }
    }
}

/*
 * Converts the decimal from a wrapped value source through a deferred exchanger and recomputes
 * whenever the wrapped source invalidates or the exchanger reports a change. Both subscriptions
 * are made in the constructor. Dispose removes them before it disposes the two dependencies, so
 * this instance owns both.
 */
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Profit
{
    public sealed class ExchangedToDepositAssetValueSource : ValueSourcePerDependency<decimal?>, IDeferExchangerChangedListener
    {
        private readonly IDeferExchanger _exchanger;
        private readonly IValueSourcePerDependency<decimal?> _innerSource;

        public ExchangedToDepositAssetValueSource(IValueSourcePerDependency<decimal?> innerSource, IDeferExchanger exchanger)
        {
            _innerSource = innerSource;
            _exchanger = exchanger;
            _innerSource.Invalidated += Invalidate;
            _exchanger.ChangedEvent.AddListener(this);
        }

        /// <summary>
        /// Owns the inner source and the exchanger and disposes both.
        /// </summary>
        public override void Dispose()
        {
            // The handler and listener are removed before disposal, so neither disposed dependency
            // can call back into this instance.
            _innerSource.Invalidated -= Invalidate;
            _exchanger.ChangedEvent.RemoveListener(this);
            _innerSource.Dispose();
            _exchanger.Dispose();
            base.Dispose();
        }

        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            // While the exchanger cannot convert, the result is null, so callers see no value
            // rather than an unconverted amount.
            if (!_exchanger.CanExchange)
                return null;

            var value = _innerSource.Value;

            if (value == null)
                return null;

            // Only a non-null inner amount reaches Exchange.
            return _exchanger.Exchange(_innerSource.Value.Value);
        }
    }
}

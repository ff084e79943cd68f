/*
 * Waits for one symbol to report readiness and completes with that symbol and a newly created
 * exchange rate provider. If the base class timeout fires first, it completes with an empty,
 * failed result instead. The readiness handler is attached in the constructor and detached in
 * Cleanup.
 */
using System;
using System.Threading;
using Core.Container;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <summary>
    /// Completes when the symbol is ready, or fails when it does not become ready within the timeout.
    /// </summary>
    public class BigSymbolSettingsDataPromise : PromiseWithTimeoutBase<BigSymbolSettingsDataPromiseResult>
    {
        private readonly ISymbol _symbol;
        private readonly IFactory<IExchangeRateProvider> _exchangeRateProviderFactory;

        public BigSymbolSettingsDataPromise(ISymbol symbol, IDynamicLeverageRepository dynamicLeverageRepository,
            IFactory<IExchangeRateProvider> exchangeRateProviderFactory, IPowerConsumingMainThreadTimerFactory timerFactory,
            TimeSpan timeoutInterval, CancellationToken cancellationToken)
            : base(timerFactory, timeoutInterval, cancellationToken)
        {
            _symbol = symbol;
            _exchangeRateProviderFactory = exchangeRateProviderFactory;

            _symbol.IsReadyChanged += OnIsReadyChanged;
            // Checked once right away, so a symbol that is already ready completes at once instead
            // of waiting for the next IsReadyChanged event.
            OnIsReadyChanged();
        }

        private void OnIsReadyChanged()
        {
            if (_symbol.IsReady)
                RaiseCompleteWithSynchronization(new BigSymbolSettingsDataPromiseResult(_symbol, _exchangeRateProviderFactory.Create()));
        }

        protected override void OnTimeout()
        {
            // The null symbol makes this result report failure.
            RaiseCompleteWithSynchronization(new BigSymbolSettingsDataPromiseResult(null, null));
        }

        protected override void Cleanup()
        {
            _symbol.IsReadyChanged -= OnIsReadyChanged;
            base.Cleanup();
        }
    }
}

/*
 * Builds batched promises for symbol data: one promise per symbol for either settings or a
 * subscription, merged by MultiPromise.CreateFrom into one promise for the whole batch. Every
 * promise in a batch and the merged promise receive the same cancellation token, so cancelling it
 * reaches all of them. Settings promises get the leverage repository, exchange-rate provider
 * factory, timer factory and timeout interval from the constructor. Subscription promises get only
 * the subscription factory and timer factory. The class is abstract, so a subclass supplies the
 * concrete dependencies through the protected constructor.
 */
using Core.Container;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    public abstract class BaseBigSymbolPromiseFactory : IBigSymbolPromiseFactory
    {
        #region Constructor

        protected BaseBigSymbolPromiseFactory(
            IDynamicLeverageRepository dynamicLeverageRepository,
            IFactory<IExchangeRateProvider> exchangeRateProviderFactory,
            IFactory<string, IBigSymbolSubscription> subscriptionFactory,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            TimeSpan timeoutInterval)
        {
            _dynamicLeverageRepository = dynamicLeverageRepository;
            _exchangeRateProviderFactory = exchangeRateProviderFactory;
            _subscriptionFactory = subscriptionFactory;
            _timerFactory = timerFactory;
            _timeoutInterval = timeoutInterval;
        }

        #endregion

        #region Privados

        /// <summary>
        /// Builds a new settings promise for one symbol each time it is called. No promise is
        /// cached or shared between symbols.
        /// </summary>
        private IPromise<BigSymbolSettingsDataPromiseResult> GetSettings(
            ISymbol symbolModel, CancellationToken cancellationToken)
        {
            return new BigSymbolSettingsDataPromise(
                symbolModel, _dynamicLeverageRepository, _exchangeRateProviderFactory, _timerFactory,
                _timeoutInterval, cancellationToken);
        }

        /// <summary>
        /// Builds a subscription promise for one symbol name. Unlike settings, no timeout interval
        /// is passed, only the timer factory.
        /// </summary>
        private IPromise<BigSymbolSubscriptionPromiseResult> GetSubscription(
            string symbolName, CancellationToken cancellationToken)
        {
            return new BigSymbolSubscriptionPromise(symbolName, _subscriptionFactory, _timerFactory, cancellationToken);
        }

        #endregion

        #region Fields

        private readonly IDynamicLeverageRepository _dynamicLeverageRepository;
        private readonly IFactory<IExchangeRateProvider> _exchangeRateProviderFactory;
        private readonly IFactory<string, IBigSymbolSubscription> _subscriptionFactory;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        /// <summary>
        /// Used only by settings promises. Subscription promises do not receive it.
        /// </summary>
        private readonly TimeSpan _timeoutInterval;

        #endregion

        #region Implementation of IBigSymbolPromiseFactory

        /// <inheritdoc />
        public IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>> GetSeveralSettings(
            IReadOnlyCollection<ISymbol> symbolModels, CancellationToken cancellationToken)
        {
            // ToArray creates every per-symbol promise at call time, before the merged promise
            // exists. An empty collection yields a merged promise over zero promises, and a null
            // collection makes Select throw ArgumentNullException.
            return MultiPromise.CreateFrom(
                symbolModels.Select(model => GetSettings(model, cancellationToken)).ToArray(),
                cancellationToken);
        }

        /// <inheritdoc />
        public IPromise<MultiPromiseResult<BigSymbolSubscriptionPromiseResult>> GetSeveralSubscriptions(
            string[] symbolNames, CancellationToken cancellationToken)
        {
            // Builds one subscription promise per entry in the array, in array order. Duplicate
            // names produce duplicate promises, because nothing removes repeats.
            return MultiPromise.CreateFrom(
                symbolNames.Select(symbolName => GetSubscription(symbolName, cancellationToken)).ToArray(),
                cancellationToken);
        }

        #endregion
    }
}

/*
 * Configures the shared big symbol promise factory with a fixed 30-second settings timeout,
 * passing every dependency to the base class unchanged.
 */
using System;
using Core.Container;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Symbols;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    public class MobileBigSymbolPromiseFactory : BaseBigSymbolPromiseFactory
    {
        /// <summary>
        /// Settings promises for symbols that are not ready within this time complete as failures.
        /// </summary>
        private static readonly TimeSpan SettingsTimeout = TimeSpan.FromSeconds(30);

        public MobileBigSymbolPromiseFactory(IDynamicLeverageRepository dynamicLeverageRepository,
            IFactory<IExchangeRateProvider> exchangeRateProviderFactory,
            IFactory<string, IBigSymbolSubscription> subscriptionFactory,
            IPowerConsumingMainThreadTimerFactory timerFactory)
            : base(dynamicLeverageRepository, exchangeRateProviderFactory, subscriptionFactory, timerFactory, SettingsTimeout)
        {
        }
    }
}

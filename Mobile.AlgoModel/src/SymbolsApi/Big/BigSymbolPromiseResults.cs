/*
 * Result types carried by the settings and subscription promises. The settings result counts as
 * succeeded only when a symbol is given, while the subscription result takes its success flag
 * directly from the caller.
 */
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    public class BigSymbolSettingsDataPromiseResult : PromiseResult
    {
        /// <summary>
        /// A null symbol, as passed on timeout, marks this result as failed.
        /// </summary>
        public BigSymbolSettingsDataPromiseResult(ISymbol symbol, IExchangeRateProvider exchangeRateProvider)
            : base(symbol != null)
        {
            Symbol = symbol;
            ExchangeRateProvider = exchangeRateProvider;
        }

        public ISymbol Symbol { get; }

        public IExchangeRateProvider ExchangeRateProvider { get; }
    }

    public class BigSymbolSubscriptionPromiseResult : PromiseResult
    {
        public BigSymbolSubscriptionPromiseResult(bool succeed, IBigSymbolSubscription subscription) : base(succeed)
        {
            Subscription = subscription;
        }

        public IBigSymbolSubscription Subscription { get; }
    }
}

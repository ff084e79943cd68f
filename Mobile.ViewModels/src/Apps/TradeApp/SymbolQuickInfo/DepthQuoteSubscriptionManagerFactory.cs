/*
 * A singleton factory that holds the shared market-depth subscription manager. Each call builds a
 * new DepthQuoteSubscriber from the caller's symbol source and subscription-state source together
 * with that one manager.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    [Export(InstanceKind.Singleton, typeof(IDepthQuoteSubscriptionManagerFactory))]
    public class DepthQuoteSubscriptionManagerFactory : IDepthQuoteSubscriptionManagerFactory
    {
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;

        public DepthQuoteSubscriptionManagerFactory(IMarketDepthSubscriptionManager marketDepthSubscriptionManager)
        {
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
        }

        /// <summary>
        /// Every subscriber created here shares the same manager instance. Only the two value
        /// sources differ between calls.
        /// </summary>
        public IDepthQuoteSubscriber Create(IValueSourcePerDependency<ISymbol?> symbolModelValueSource, IValueSourcePerDependency<bool> subscriptionState)
        {
            return new DepthQuoteSubscriber(symbolModelValueSource, subscriptionState, _marketDepthSubscriptionManager);
        }
    }
}

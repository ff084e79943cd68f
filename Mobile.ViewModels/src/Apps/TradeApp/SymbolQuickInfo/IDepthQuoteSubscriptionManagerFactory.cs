/*
 * Creates a depth quote subscriber from a symbol value source and a boolean value source that
 * describes the subscription state.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    public interface IDepthQuoteSubscriptionManagerFactory
    {
        IDepthQuoteSubscriber Create(IValueSourcePerDependency<ISymbol> symbolModelValueSource, IValueSourcePerDependency<bool> subscriptionState);
    }
}

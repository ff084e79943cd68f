/*
 * Starts one market depth refresh per call by creating a new refresh promise for the symbol. Its
 * readiness comes from the market depth subscription manager and repository passed to the base
 * wrapper, the same two dependencies the promise checks.
 */
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.Singleton, As = typeof(IMarketDepthRefreshService))]
    public class MarketDepthRefreshService : ReadyStatusWrapper, IMarketDepthRefreshService
    {
        private readonly IFactory<ISymbol, IRefreshSymbolMarketDepthPromise> _refreshMarketDepthPromiseFactory;

        public MarketDepthRefreshService(IMarketDepthSubscriptionManager marketDepthSubscriptionManager, IMarketDepthRepository marketDepthRepository, 
            IFactory<ISymbol, IRefreshSymbolMarketDepthPromise> refreshMarketDepthPromiseFactory)
            : base(marketDepthSubscriptionManager, marketDepthRepository)
        {
            _refreshMarketDepthPromiseFactory = refreshMarketDepthPromiseFactory;
        }

        public IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel)
        {
            // No deduplication: repeated calls for one symbol create independent promises.
            return _refreshMarketDepthPromiseFactory.Create(symbolModel);
        }
    }
}

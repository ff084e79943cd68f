/*
 * Singleton factory that creates a market depth row for a symbol, passing along the part factory
 * it was given so each row builds its own bid and ask parts.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.Singleton, typeof(IMarketDepthItemViewModelFactory))]
    public class MarketDepthItemViewModelFactory : IMarketDepthItemViewModelFactory
    {
        private readonly IMarketDepthItemPartViewModelFactory _marketDepthItemPartViewModelFactory;

        public MarketDepthItemViewModelFactory(IMarketDepthItemPartViewModelFactory marketDepthItemPartViewModelFactory)
        {
            _marketDepthItemPartViewModelFactory = marketDepthItemPartViewModelFactory;
        }

        public IMarketDepthItemViewModel Create(ISymbol symbol)
        {
            return new MarketDepthItemViewModel(symbol, _marketDepthItemPartViewModelFactory);
        }
    }
}

/*
 * Singleton factory that creates market depth collection view models for a symbol, handing each
 * the repository and the two collection services it holds. The two creation methods differ only in
 * the row count: CreateWithFixedLength passes a fixed number of rows, while Create leaves it out
 * so the count follows the deeper side of the book.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.Singleton, typeof(IMarketDepthItemsCollectionViewModelFactory))]
    public class MarketDepthItemsCollectionViewModelFactory : IMarketDepthItemsCollectionViewModelFactory
    {
        private readonly IMarketDepthCollectionSizeAdjustService _marketDepthCollectionSizeAdjustService;
        private readonly IMarketDepthCollectionUpdateService _marketDepthCollectionUpdateService;
        private readonly IMarketDepthRepository _marketDepthRepository;

        public MarketDepthItemsCollectionViewModelFactory(IMarketDepthRepository marketDepthRepository,
            IMarketDepthCollectionSizeAdjustService marketDepthCollectionSizeAdjustService,
            IMarketDepthCollectionUpdateService marketDepthCollectionUpdateService)
        {
            _marketDepthRepository = marketDepthRepository;
            _marketDepthCollectionSizeAdjustService = marketDepthCollectionSizeAdjustService;
            _marketDepthCollectionUpdateService = marketDepthCollectionUpdateService;
        }

        /// <summary>
        /// The given count becomes the requested row count on every refresh, whatever the number of
        /// price levels; each call builds a new instance that the caller owns and disposes.
        /// </summary>
        public IMarketDepthItemsCollectionViewModel CreateWithFixedLength(ISymbol symbolModel, int numberOfRows)
        {
            return new MarketDepthItemsCollectionViewModel(symbolModel,
                _marketDepthRepository,
                _marketDepthCollectionSizeAdjustService,
                _marketDepthCollectionUpdateService,
                numberOfRows);
        }

        public IMarketDepthItemsCollectionViewModel Create(ISymbol symbolModel)
        {
            return new MarketDepthItemsCollectionViewModel(symbolModel,
                _marketDepthRepository,
                _marketDepthCollectionSizeAdjustService,
                _marketDepthCollectionUpdateService);
        }
    }
}

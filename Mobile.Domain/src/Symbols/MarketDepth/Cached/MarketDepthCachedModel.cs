/*
 * Wraps one side of a symbol's market depth and re-anchors it to the live spot quote between depth
 * refreshes. Whenever the underlying model updates, the levels are rebuilt as offsets from its
 * first level's price. Whenever the symbol's quote on the matching side changes, every level is
 * moved to that new spot and MarketDepthUpdated is raised. Dispose detaches both event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.InstancePerDependency, As = typeof(IMarketDepthCachedModel))]
    public sealed class MarketDepthCachedModel : IMarketDepthCachedModel
    {
        private readonly IMarketDepthModel _originalMarketDepthModel;
        private readonly QuoteType _spotQuoteType;
        private readonly List<IMarketDepthCachedItemModel> _marketDepthItems = new List<IMarketDepthCachedItemModel>();

        public MarketDepthCachedModel(IMarketDepthModel originalMarketDepthModel, MarketDepthQuoteType marketDepthQuoteType)
        {
            _originalMarketDepthModel = originalMarketDepthModel;
            // Any side other than Ask maps to Bid.
            _spotQuoteType = marketDepthQuoteType == MarketDepthQuoteType.Ask ? QuoteType.Ask : QuoteType.Bid;

            SymbolModel.QuotesChanged += OnQuotesChanged;
            _originalMarketDepthModel.MarketDepthUpdated += OnMarketDepthUpdated;

            InitializeMarketDepthItems();
        }
        
        private Quote? SpotQuote => _spotQuoteType == QuoteType.Ask ? SymbolModel.Ask : SymbolModel.Bid;
        public event Action MarketDepthUpdated;

        public event Action MarketDepthCleared;

        private void OnMarketDepthUpdated()
        {
            // Levels are rebuilt from scratch rather than patched, and an empty underlying model
            // leaves the list empty.
            _marketDepthItems.Clear();
            InitializeMarketDepthItems();

            MarketDepthUpdated.Raise();
        }

        private void InitializeMarketDepthItems()
        {
            if (_originalMarketDepthModel.MarketDepthItems.IsEmpty())
            {
                return;
            }

            // The first level is taken as the spot. E.g. prices 100, 101 and 102 become offsets 0,
            // 1 and 2, and a later ask quote of 100.4 shows them as 100.4, 101.4 and 102.4.
            var spotPrice = _originalMarketDepthModel.MarketDepthItems.First().Price;

            var items = _originalMarketDepthModel.MarketDepthItems.Select(model => new MarketDepthCachedItemModel(model.Volume, spotPrice, model.Price - spotPrice));

            _marketDepthItems.AddRange(items);
        }

        public IEnumerable<IMarketDepthItemModel> MarketDepthItems => _marketDepthItems;

        public ISymbol SymbolModel => _originalMarketDepthModel.SymbolModel;

        private void OnQuotesChanged(QuoteType quoteType)
        {
            // QuoteType is tested as flags, so a change covering several quote types still
            // matches.
            if ((quoteType & _spotQuoteType) != 0)
            {
                UpdateSpotQuote();
            }
        }

        private void UpdateSpotQuote()
        {
            // Without a current quote on the matching side, the levels keep their last anchor and
            // no event is raised.
            if (SpotQuote is not { } spotPrice)
            {
                return;
            }

            foreach (var item in _marketDepthItems)
            {
                item.SetCurrentSpotPrice(spotPrice);
            }

            MarketDepthUpdated.Raise();
        }

        public void Dispose()
        {
            SymbolModel.QuotesChanged -= OnQuotesChanged;
            _originalMarketDepthModel.MarketDepthUpdated -= OnMarketDepthUpdated;
        }
    }
}

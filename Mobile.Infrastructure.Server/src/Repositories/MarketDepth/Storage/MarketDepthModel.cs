using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    /// <summary>
    /// One side of a symbol's order book. Entries are kept by id; the items are one level per
    /// price, with the sizes of all entries at that price added up, in the comparer's order.
    /// </summary>
    public sealed class MarketDepthModel : IUpdateableMarketDepthModel
    {
        private readonly Dictionary<long, DepthQuote> _quotes = new Dictionary<long, DepthQuote>();
        private readonly IComparer<decimal> _pricesComparer;
        private IMarketDepthItemModel[] _items = new IMarketDepthItemModel[0];

        public MarketDepthModel(ISymbol symbolModel, IComparer<decimal> pricesComparer)
        {
            SymbolModel = symbolModel;
            _pricesComparer = pricesComparer;
        }

        public event Action MarketDepthUpdated;

        public event Action MarketDepthCleared;

        public ISymbol SymbolModel { get; }

        public IEnumerable<IMarketDepthItemModel> MarketDepthItems => _items;

        /// <summary>
        /// Removals are applied before additions, so an id both removed and added stays.
        /// </summary>
        public void UpdateMarketDepth(DepthEvent depthEvent)
        {
            foreach (var id in depthEvent.DeletedQuoteIds)
            {
                _quotes.Remove(id);
            }

            foreach (var quote in depthEvent.NewQuotes)
            {
                _quotes[quote.Id] = quote;
            }

            _items = _quotes.Values
                .GroupBy(quote => quote.Price)
                .OrderBy(level => level.Key, _pricesComparer)
                .Select(level => (IMarketDepthItemModel)new MarketDepthItemModel(level.Key.ToQuote(SymbolModel.DigitsInfo), level.Sum(quote => quote.Size)))
                .ToArray();

            MarketDepthUpdated.Raise();
        }

        public void ClearMarketDepth()
        {
            _quotes.Clear();
            _items = new IMarketDepthItemModel[0];
            MarketDepthCleared.Raise();
        }

        private sealed class MarketDepthItemModel : IMarketDepthItemModel
        {
            public MarketDepthItemModel(Quote price, decimal volume)
            {
                Price = price;
                Volume = volume;
            }

            public Quote Price { get; }

            public decimal Volume { get; }
        }
    }
}

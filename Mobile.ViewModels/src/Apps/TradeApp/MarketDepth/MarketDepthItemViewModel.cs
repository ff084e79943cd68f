/*
 * Pairs a bid part and an ask part for one symbol into a single market depth row, building both
 * through the part factory in the constructor and disposing both together.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public class MarketDepthItemViewModel : IMarketDepthItemViewModel
    {
        public MarketDepthItemViewModel(ISymbol symbol, IMarketDepthItemPartViewModelFactory marketDepthItemPartViewModelFactory)
        {
            BidViewModel = marketDepthItemPartViewModelFactory.Create(symbol, MarketDepthQuoteType.Bid);
            AskViewModel = marketDepthItemPartViewModelFactory.Create(symbol, MarketDepthQuoteType.Ask);
        }

        public IMarketDepthItemPartViewModel BidViewModel { get; }

        public IMarketDepthItemPartViewModel AskViewModel { get; }

        /// <summary>
        /// The row owns both parts, so disposing the row is what releases their fields.
        /// </summary>
        public void Dispose()
        {
            BidViewModel.Dispose();
            AskViewModel.Dispose();
        }
    }
}

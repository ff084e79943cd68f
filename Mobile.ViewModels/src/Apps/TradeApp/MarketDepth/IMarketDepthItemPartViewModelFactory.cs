/*
 * Creates one side of a depth row for a given symbol and market depth quote type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemPartViewModelFactory
    {
        IMarketDepthItemPartViewModel Create(Mobile.Domain.Symbols.ISymbol symbol, Mobile.Domain.Symbols.MarketDepth.MarketDepthQuoteType quoteType);
    }
}

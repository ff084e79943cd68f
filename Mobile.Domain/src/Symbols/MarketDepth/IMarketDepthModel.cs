using Mobile.Domain.Symbols.Quotes.Vwap;

namespace Mobile.Domain.Symbols.MarketDepth
{
    /// <summary>
    /// The market depth of one side (bid or ask) of a symbol.
    /// </summary>
    public interface IMarketDepthModel : IMarketDepthItemsSource
    {
        ISymbol SymbolModel { get; }
    }
}

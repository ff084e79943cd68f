using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.MarketDepth
{
    /// <summary>
    /// One level of the market depth: a price and the volume offered at it.
    /// </summary>
    public interface IMarketDepthItemModel
    {
        Quote Price { get; }

        decimal Volume { get; }
    }
}

using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// Completes when fresh market depth of a symbol has arrived.
    /// </summary>
    public interface IRefreshSymbolMarketDepthPromise : IPromise<PromiseResult>
    {
    }
}

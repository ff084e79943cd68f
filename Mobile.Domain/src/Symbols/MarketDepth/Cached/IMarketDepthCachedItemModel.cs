/*
 * A cached market depth item that can be given the current spot price.
 */
using Mobile.Domain.Symbols.Quotes;
using System;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    public interface IMarketDepthCachedItemModel : IMarketDepthItemModel
    {
        void SetCurrentSpotPrice(Quote spotPrice);
    }
}

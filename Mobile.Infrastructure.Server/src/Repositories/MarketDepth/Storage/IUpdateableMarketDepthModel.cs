/*
 * A depth model that, on top of the read-only view, applies domain depth events and can be
 * emptied.
 */
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IUpdateableMarketDepthModel : IMarketDepthModel
    {
        void UpdateMarketDepth(DepthEvent depthEvent);

        void ClearMarketDepth();
    }
}

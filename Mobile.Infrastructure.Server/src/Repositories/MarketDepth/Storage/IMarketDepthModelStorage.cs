/*
 * Entry point for depth books on both sides. It takes raw server depth events per symbol and
 * returns models by quote type or through the bid and ask shortcuts. It can clear one symbol id or
 * everything.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthModelStorage
    {
        IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType);
        void ClearMarketDepthForSymbolId(long symbolId);
        void UpdateMarketDepth(ISymbol symbolModel, ProtoDepthEvent protoDepthEvent);
        void Clear();
        IMarketDepthModel GetBidMarketDepthForSymbol(ISymbol symbol);
        IMarketDepthModel GetAskMarketDepthForSymbol(ISymbol symbol);
    }
}

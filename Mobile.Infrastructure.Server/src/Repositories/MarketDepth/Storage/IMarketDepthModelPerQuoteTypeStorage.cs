/*
 * Holds the depth models of one quote side, keyed by symbol. It returns a symbol's model, applies
 * domain events to it, and clears one symbol or all of them.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthModelPerQuoteTypeStorage
    {
        IMarketDepthModel GetModelForSymbol(ISymbol symbolModel);
        void ClearModelForSymbol(long symbolId);
        void UpdateMarketDepth(ISymbol symbolModel, DepthEvent depthEvent);
        void Clear();
    }
}

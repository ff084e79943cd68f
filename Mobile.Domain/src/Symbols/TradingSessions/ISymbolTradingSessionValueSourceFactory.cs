using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.TradingSessions
{
    public interface ISymbolTradingSessionValueSourceFactory
    {
        /// <summary>Whether the symbol's market is open now; null while the sessions calculator is not ready.</summary>
        IValueSourcePerDependency<bool?> CreateValueSource(ISymbol symbol);
    }
}

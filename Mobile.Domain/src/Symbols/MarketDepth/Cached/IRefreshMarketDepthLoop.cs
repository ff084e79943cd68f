/*
 * Holds symbols that callers add and remove, and raises RefreshSymbolModel with a symbol to
 * refresh. TryMoveNext asks it to advance, Clear empties it, and Dispose ends it.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Connection;
using Mobile.Domain.Timers;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    public interface IRefreshMarketDepthLoop
    {
        event Action<ISymbol> RefreshSymbolModel;
        void AddSymbol(ISymbol symbolModel);
        void RemoveSymbol(ISymbol symbolModel);
        void Clear();
        void TryMoveNext();
        void Dispose();
    }
}

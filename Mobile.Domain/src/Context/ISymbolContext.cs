using System;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// The symbol a screen shows; the events of the current symbol are passed on, so listeners keep
    /// working when the symbol is replaced.
    /// </summary>
    public interface ISymbolContext : IContext<ISymbol>, IDisposable
    {
        event Action<QuoteType> QuotesChanged;

        event Action Updated;

        event Action AskDirectionChanged;

        event Action BidDirectionChanged;

        event Action IsReadyChanged;
    }
}

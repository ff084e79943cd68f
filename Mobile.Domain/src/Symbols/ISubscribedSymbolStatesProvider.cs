/*
 * Enumerates the info states of the symbols that are currently subscribed.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Symbols
{
    public interface ISubscribedSymbolStatesProvider
    {
        IEnumerable<SymbolInfoState> GetSubscribedSymbolStates();
    }
}

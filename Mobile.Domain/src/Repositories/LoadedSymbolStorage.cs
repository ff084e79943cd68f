/*
 * Indexes loaded symbols twice, by numeric id and by name, in two dictionaries that Add keeps in
 * step. GetSymbol throws when an id is absent, while the TryGet methods return null. Readiness is
 * set to true at construction, and no member here changes it.
 */
using System.Collections.Generic;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// Keeps every symbol loaded so far, by id and by name. It holds no server state of its own,
    /// so it is ready from the start.
    /// </summary>
    public class LoadedSymbolStorage : ReadyStatusProviderBase, ILoadedSymbolStorage
    {
        private readonly Dictionary<long, ISymbol> _symbolsById = new Dictionary<long, ISymbol>();
        private readonly Dictionary<string, ISymbol> _symbolsByName = new Dictionary<string, ISymbol>();

        public LoadedSymbolStorage() : base(ThreadKind.Main)
        {
            InitializeIsReadyWithoutTriggeringEvents(true);
        }

        public ISymbol GetSymbol(long symbolId)
        {
            if (!_symbolsById.TryGetValue(symbolId, out var symbol))
            {
                throw new KeyNotFoundException("Symbol " + symbolId + " is not loaded");
            }

            return symbol;
        }

        public IWritableSymbol TryGetLoadedSymbolById(long symbolId)
        {
            // Returns null both for an unknown id and for a stored symbol that does not implement
            // IWritableSymbol.
            return _symbolsById.TryGetValue(symbolId, out var symbol) ? symbol as IWritableSymbol : null;
        }

        public ISymbol TryGetLoadedSymbolByName(string symbolName)
        {
            // The null check comes first because Dictionary throws on a null key.
            return symbolName != null && _symbolsByName.TryGetValue(symbolName, out var symbol) ? symbol : null;
        }

        public void Add(ISymbol symbol)
        {
            // Adding an id or a name that is already stored overwrites that entry. A symbol with a
            // null name skips the name index, so it can only be found by id.
            _symbolsById[symbol.Id] = symbol;

            if (symbol.Name != null)
            {
                _symbolsByName[symbol.Name] = symbol;
            }
        }
    }
}

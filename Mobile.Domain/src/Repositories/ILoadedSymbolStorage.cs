using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories
{
    public interface ILoadedSymbolStorage : IReadyStatusProvider
    {
        ISymbol GetSymbol(long symbolId);

        /// <summary>Null when no symbol with this id has been loaded.</summary>
        IWritableSymbol TryGetLoadedSymbolById(long symbolId);

        /// <summary>Null when no symbol with this name has been loaded.</summary>
        ISymbol TryGetLoadedSymbolByName(string symbolName);

        void Add(ISymbol symbol);
    }
}

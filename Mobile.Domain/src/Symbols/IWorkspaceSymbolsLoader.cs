using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Symbols
{
    public interface IWorkspaceSymbolsLoader
    {
        /// <summary>
        /// Loads the symbols of the saved chart workspace; names that could not be loaded come back apart.
        /// </summary>
        Task<(IReadOnlyCollection<ISymbol> loadedSymbols, IReadOnlyCollection<string> notLoadedSymbolsNames)> LoadAsync(
            IPublicCancellationToken publicCancellationToken);
    }
}

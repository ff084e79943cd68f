using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// The light symbols of the trader's server, loaded on first need.
    /// </summary>
    public interface ILazyLightSymbolRepository : IReadyStatusProvider
    {
        IRepositoryItems<ILightSymbol> Symbols { get; }
        IRepositoryItems<ILightSymbol> EnabledSymbols { get; }
        /// <summary>Null when the symbol is not known.</summary>
        ILightSymbol GetSymbolById(long id);
        void LoadSymbolsIfNeeded();
    }
}
